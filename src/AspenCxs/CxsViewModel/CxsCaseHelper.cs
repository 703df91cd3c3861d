namespace BelneLia.AspenCxs.CxsViewModel
{
    /// <summary>
    /// Set by whoever hosts the case, before a model is bound to one of its paths.
    /// </summary>
    public static class CxsCaseHelper
    {
        public static ICxsDataProvider MyDataProvider { get; set; }
    }
}
