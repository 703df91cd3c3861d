namespace BelneLia.AspenCxs.CxsViewModel
{
    /// <summary>
    /// What an action returned; for "GetDispatch", the COM object of the node at the path.
    /// </summary>
    public class CxvActionResult
    {
        public object Result { get; set; }
    }
}
