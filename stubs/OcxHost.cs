// Stand-in for the host's part that Windows' AxHost plays: there, AxHost creates the COM object
// from the control's CLSID and AttachInterfaces takes it from GetOcx(). Mono's AxHost has no
// ActiveX support, so this hands a stand-in COM object to the wrapper's private ocx field, by
// reflection, which under Mono is the only way in.
namespace SYNCTRLLib
{
    using System.Reflection;
    using System.Windows.Forms;

    public static class OcxHost
    {
        public static void Attach(AxHost control, object ocx)
        {
            FieldInfo field = control.GetType().GetField("ocx", (BindingFlags.Instance | BindingFlags.NonPublic));
            field.SetValue(control, ocx);
        }
    }
}
