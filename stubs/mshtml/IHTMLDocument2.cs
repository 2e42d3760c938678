// Stand-in for the MSHTML interop (Microsoft.mshtml): only the members the agent calls. It keeps
// the COM identity of the real interface, so on Windows a browser's DOM document still casts to
// it and is reached through IDispatch; elsewhere the cast gives null.
using System.Runtime.InteropServices;

namespace mshtml
{
    [ComImport]
    [Guid("332C4425-26CB-11D0-B483-00C04FD90119")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLDocument2
    {
        /// <summary>"On" lets the user edit the document; "Off" ends it.</summary>
        [DispId(1014)]
        string designMode { get; set; }
    }
}
