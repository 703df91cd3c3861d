namespace PSVSizingEngine
{
    /// <summary>
    /// The sizing engine's phase choice. The members share the values of
    /// Belnelia.HYSYS.PSVFluidPhase_enum, so a value is handed on by a cast; fpUsedSetting picks
    /// the phase that is set on the scenario.
    /// </summary>
    public enum FluidPhaseSelection
    {
        fpVapour,
        fpLiq1,
        fpLiq2,
        fpFeed,
        fpMixedLiquid,
        fpSolid,
        fpUsedSetting
    }
}
