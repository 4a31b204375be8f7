// Plays Excel-DNA's part with the stand-ins in stubs/: creates the Excel application with a workbook,
// opens the add-in, loads its ribbon and calls the ribbon callback named on the command line.
// Without an argument it prints the ribbon's labels and enabled states.
using System.Reflection;
using System.Windows.Threading;
using System.Xml.Linq;
using ExcelDna.Integration;
using ExcelDna.Integration.CustomUI;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost;

/// <summary>
/// Main plays Office's part for the ribbon. Each callback named in the parsed ribbon XML is looked
/// up by name through Call and receives a RibbonControl built from that XML element, while the
/// ribbon itself gets a RibbonUI on load.
/// </summary>
public static class Program
{
    [STAThread]
    public static int Main(string[] args)
    {
        var excel = new Excel.Application();
        // A workbook must exist first: ActiveWindow is null without an active workbook, and each
        // RibbonControl takes that window as its Context.
        excel.Workbooks.Add();
        ExcelDnaUtil.Application = excel;

        var addIn = new ZugferdAddIn.Main();
        addIn.AutoOpen();

        var ribbon = new ZugferdAddIn.ZUGFerdUI();
        var customUI = XDocument.Parse(ribbon.GetCustomUI("Microsoft.Excel.Workbook"));
        Call(ribbon, customUI.Root.Attribute("onLoad").Value, new RibbonUI());

        // Groups and other elements with an id count as controls, but tabs do not.
        var controls = customUI.Descendants().Where(e => e.Attribute("id") != null && e.Name.LocalName != "tab").ToList();
        if (args.Length == 0)
        {
            foreach (var element in controls)
            {
                var control = new RibbonControl(element, excel.ActiveWindow);
                // Without a getLabel attribute, Call returns null and the control's id is printed
                // instead.
                string label = (string)Call(ribbon, (string)element.Attribute("getLabel"), control) ?? control.Id;
                string enabled = element.Attribute("getEnabled") is { } getEnabled ? ((bool)Call(ribbon, getEnabled.Value, control) ? "aktiv" : "inaktiv") : "aktiv";
                Console.WriteLine($"{control.Id,-22} {label,-32} {enabled}");
            }
        }
        else
        {
            // Only onAction names are matched, and an unknown name makes First throw.
            var element = controls.First(e => (string)e.Attribute("onAction") == args[0]);
            var control = new RibbonControl(element, excel.ActiveWindow);
            var dispatcher = Dispatcher.CurrentDispatcher;
            // The callback is queued, so it runs once Dispatcher.Run pumps this STA thread, and
            // any window it opens gets a message loop.
            dispatcher.BeginInvoke(() => Call(ribbon, args[0], control, true));
            Console.WriteLine("Enter beendet das Beispiel.");
            // Enter ends Dispatcher.Run from a background thread, which cannot keep the process
            // alive on its own.
            new Thread(() => { Console.ReadLine(); dispatcher.InvokeShutdown(); }) { IsBackground = true }.Start();
            Dispatcher.Run();
        }

        addIn.AutoClose();
        return 0;
    }

    /// <summary>Calls a ribbon callback by name as Office does; toggle buttons get their pressed state.</summary>
    private static object Call(object ribbon, string name, object control, bool pressed = false)
    {
        if (name == null)
            return null;
        // A name with no public method gives null, and the call then fails at GetParameters.
        MethodInfo method = ribbon.GetType().GetMethod(name);
        // Two-parameter callbacks, such as a toggle button's onAction, also get pressed; for
        // example, Call(ribbon, name, control, true) passes [control, true].
        object[] arguments = method.GetParameters().Length switch
        {
            2 => new[] { control, (object)pressed },
            _ => new[] { control },
        };
        return method.Invoke(ribbon, arguments);
    }

    /// <summary>
    /// Invalidate does nothing, so labels and enabled states are read only once.
    /// </summary>
    private sealed class RibbonUI : IRibbonUI
    {
        public void Invalidate() { }
        public void InvalidateControl(string ControlID) { }
    }

    private sealed class RibbonControl(XElement element, Excel.Window window) : IRibbonControl
    {
        public string Id { get; } = (string)element.Attribute("id");
        public string Tag { get; } = (string)element.Attribute("tag");
        public object Context { get; } = window;
    }
}
