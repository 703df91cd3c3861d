namespace BelneLia.AspenCxs.CxsViewModel
{
    /// <summary>
    /// The hosted case: runs a named action on the node at a path.
    /// </summary>
    public interface ICxsDataProvider
    {
        CxvActionResult InvokeAction(string Path, string ActionName);
    }
}
