namespace Autodesk.AutoCAD.Customization;

/// <summary>
/// Event Args to support the workspace toolbar changed event
/// </summary>
public sealed class WSToolbarChangedEventArgs
{
    /// <summary>
    /// Holds the workspace toolbar that was removed or changed, for listeners of the workspace
    /// toolbar event.
    /// </summary>
    private WorkspaceToolbar _workspaceToolbarChanged;
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="wstoolbar">The ws toolbar which is removed or changed</param>
    public WSToolbarChangedEventArgs(WorkspaceToolbar wstoolbar)
    {
        _workspaceToolbarChanged = wstoolbar;
    }

    /// <summary>
    /// Gets the WS Toolbar which has changed
    /// </summary>
    public WorkspaceToolbar WorkspaceToolbarChanged
    {
        get
        {
            return _workspaceToolbarChanged;
        }
    }
}
