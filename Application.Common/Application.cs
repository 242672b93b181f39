/*
 * Exposes the running application as IApplication<DataWorkspace> by casting the framework's
 * current provider. Because the cast is explicit, a provider of any other type throws
 * InvalidCastException.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace LightSwitchApplication
{
    [DebuggerNonUserCode]
    internal static class Application
    {
        public static Microsoft.LightSwitch.IApplication<DataWorkspace> Current
        {
            get { return (Microsoft.LightSwitch.IApplication<DataWorkspace>) Microsoft.LightSwitch.Framework.Base.ApplicationProvider.Current; }
        }
    }
}
