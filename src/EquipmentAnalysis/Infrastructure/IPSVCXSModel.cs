namespace BelneLia.EquipmentAnalysis.Infrastructure
{
    /// <summary>
    /// A model bound to a node of the case by its path.
    /// </summary>
    public interface IPSVCXSModel
    {
        string CXSDataPath { get; set; }
    }
}
