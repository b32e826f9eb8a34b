namespace L2.CommonControls
{
    /// <summary>The view that L2ContextMenuPresenter presents.</summary>
    public interface IL2ContextMenuView
    {
    }
}
