/*
 * Holds one hot key binding: command id, description, Ctrl/Alt/Shift flags and a key character,
 * each serialized as an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace Elsavel.Client.Agent.HotKeys
{
    [Serializable]
    [XmlRoot]
    public class HotKeyCommand
    {
        [XmlAttribute] public int CommandId;
        [XmlAttribute] public string CommandDesc;
        [XmlAttribute] public bool UseCtrlKey;
        [XmlAttribute] public bool UseAltKey;
        [XmlAttribute] public bool UseShiftKey;
        [XmlAttribute] public char Key;
    };
}
