/*
 * Holds static, shared look-up data for the main form: a colour, a keep-alive span and a table
 * that pairs each named checkable control with the values it shows. Each table entry gives a
 * CheckableProperty for the image, and for the accessible name, tooltip or text where set. A
 * property built from two arguments holds two values for the control's two states, and a property
 * built from one argument holds a single value. Entries that omit a property leave it unset in
 * their configuration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Elsavel.Client.Agent.DTOs;

namespace Elsavel.Client.Agent
{
    /// <summary>
    ///Class for the Main dialog data and functions.
    /// </summary>
    internal partial class MainForm : LocalizableForm
    {
        /// <summary>
        /// A single colour shared by every instance and by derived forms, fixed at RGB 186, 187,
        /// 189.
        /// </summary>
        protected static readonly Color labelUserNameColor = Color.FromArgb(186, 187, 189);

        /// <summary>
        /// Keys are control names and match regardless of case, so "btnmutecall" finds the same
        /// entry as "btnMuteCall". All strings are read through Globals.ResourceManager once, when
        /// the static fields are initialized, so they use the UI culture in effect then.
        /// </summary>
        private static readonly IDictionary<string, CheckableItemConfiguration> _checkableButtons =
            new Dictionary<string, CheckableItemConfiguration>(StringComparer.OrdinalIgnoreCase)
            {
                {
                    "btnMuteCall", new CheckableItemConfiguration
                    {
                        Image = new CheckableProperty<int>(26, 23),
                        AccessibleName =
                            new CheckableProperty<string>(Globals.ResourceManager.GetString("btnUnmuteCallAccName"),
                                Globals.ResourceManager.GetString("btnMuteCallAccName")),
                        ToolTipText =
                            new CheckableProperty<string>(Globals.ResourceManager.GetString("ToolStripMuteTip"))
                    }
                },
                {
                    "btnHoldCall", new CheckableItemConfiguration
                    {
                        Image = new CheckableProperty<int>(35, 17),
                        AccessibleName =
                            new CheckableProperty<string>(
                                Globals.ResourceManager.GetString("btnRetrieveCallAccName"),
                                Globals.ResourceManager.GetString("btnHoldCallAccName")),
                        ToolTipText =
                            new CheckableProperty<string>(Globals.ResourceManager.GetString("ToolStripHoldTip"))
                    }
                },
                {
                    "btnRecordCall", new CheckableItemConfiguration
                    {
                        Image = new CheckableProperty<int>(38, 41),
                        AccessibleName = new CheckableProperty<string>(Globals.ResourceManager.GetString("btnBeginRecordCallAccName"), string.Empty),
                        ToolTipText = new CheckableProperty<string>(
                            Globals.ResourceManager.GetString("CallBeingRecordedTip"), Globals.ResourceManager.GetString("CallNotBeingRecordedTip"))
                    }
                },
                {
                    "btnPauseResumeScreenActivityRecording", new CheckableItemConfiguration
                    {
                        Image = new CheckableProperty<int>(2, 5),
                        Text = new CheckableProperty<string>(Globals.ResourceManager.GetString("Msg322"), Globals.ResourceManager.GetString("Msg323"))
                    }
                },
                {
                    "lblScreenActivityRecordingState", new CheckableItemConfiguration
                    {
                        Image = new CheckableProperty<int>(6, 7),
                        Text = new CheckableProperty<string>(Globals.ResourceManager.GetString("Msg320"), Globals.ResourceManager.GetString("Msg321"))
                    }
                }
            };

        /// <summary>
        /// A fixed 15-second span, created once for the type and readable by derived forms.
        /// </summary>
        protected static readonly TimeSpan KeepAliveTimeout = TimeSpan.FromSeconds(15);
    }
}
