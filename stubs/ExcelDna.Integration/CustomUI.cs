// Stand-in for Excel-DNA's ribbon and task-pane API (ExcelDna.Integration.CustomUI). Excel-DNA and Excel
// are host programs that are not rebuilt; nothing is rendered here.
using System;

namespace ExcelDna.Integration.CustomUI
{
    /// <summary>Base class of a ribbon; the host asks it for the ribbon XML.</summary>
    public class ExcelRibbon
    {
        public virtual string GetCustomUI(string RibbonID) => null;
    }

    /// <summary>The loaded ribbon, handed to the ribbon's onLoad callback.</summary>
    public interface IRibbonUI
    {
        void Invalidate();
        void InvalidateControl(string ControlID);
    }

    /// <summary>The ribbon control that raised a callback.</summary>
    public interface IRibbonControl
    {
        string Id { get; }
        string Tag { get; }
        /// <summary>The Excel window the ribbon belongs to.</summary>
        object Context { get; }
    }

    public enum MsoCTPDockPosition { msoCTPDockPositionLeft, msoCTPDockPositionTop, msoCTPDockPositionRight, msoCTPDockPositionBottom, msoCTPDockPositionFloating }

    /// <summary>A side pane holding a user control; here it only keeps its settings.</summary>
    public class CustomTaskPane
    {
        public string Title { get; internal set; }
        public object Window { get; internal set; }
        public object ContentControl { get; internal set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public MsoCTPDockPosition DockPosition { get; set; } = MsoCTPDockPosition.msoCTPDockPositionRight;
        public void Delete() => Visible = false;
    }

    public static class CustomTaskPaneFactory
    {
        public static CustomTaskPane CreateCustomTaskPane(Type userControlType, string title) =>
            CreateCustomTaskPane(userControlType, title, null);

        /// <summary>Creates the user control with its parameterless constructor; parent is the Excel window.</summary>
        public static CustomTaskPane CreateCustomTaskPane(Type userControlType, string title, object parent) =>
            new CustomTaskPane { Title = title, Window = parent, ContentControl = Activator.CreateInstance(userControlType) };
    }
}
