// Stand-in for Office's shared interop types (Microsoft.Office.Core): only the ribbon interfaces the add-in uses.
namespace Microsoft.Office.Core
{
    /// <summary>Implemented by an add-in's ribbon object; the host asks it for ribbon XML per ribbon type.</summary>
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    /// <summary>Handed to the ribbon XML's onLoad callback; invalidating makes the host call the get* callbacks again.</summary>
    public interface IRibbonUI
    {
        void Invalidate();
        void InvalidateControl(string ControlID);
    }

    /// <summary>Passed to every ribbon callback: the control's id, the window it sits in (Explorer or Inspector) and its tag.</summary>
    public interface IRibbonControl
    {
        string Id { get; }
        object Context { get; }
        string Tag { get; }
    }
}
