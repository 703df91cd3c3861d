using BelneLia.AspenCxs.CxsViewModel;
using BelneLia.EquipmentAnalysis.Properties.AspenHysys;
using PSVSizingEngine;
using SimulatorStandIn;
using System;
using Xunit;

public class HysysPropertiesTests
{
    readonly StandInCase _case = new StandInCase();

    public HysysPropertiesTests()
    {
        CxsCaseHelper.MyDataProvider = _case;
    }

    static PhaseData Phase(int b) => new PhaseData
    {
        Density = b + 1, Enthalpy = b + 2, Entropy = b + 3, HeatCapacity = b + 4, MolecularWeight = b + 5,
        Viscosity = b + 6, TrueCriticalPressure = b + 7, PseudoCriticalPressure = b + 8, MassFraction = b + 9,
    };

    /// <summary>
    /// Every value differs, so a getter that reads the wrong phase or quantity is seen.
    /// </summary>
    static PSVFluid NewFluid(double saturationPressure = 36) => new PSVFluid(300, 1000, 0.25)
    {
        ComponentNames = new[] { "A", "B" },
        ComponentMolecularWeights = new[] { 16.0, 44.0 },
        FeedComposition = new[] { 0.7, 0.3 },
        VapourComposition = new[] { 0.9, 0.1 },
        Phases = { [FluidPhase.fpFeed] = Phase(0), [FluidPhase.fpMixedLiquid] = Phase(10), [FluidPhase.fpVapour] = Phase(20) },
        LiquidSurfaceTension = 31, VaporZFactor = 32, IdealCpCv = 33, SemiIdealCpCv = 34, RealCpCv = 35,
        SaturationPressure = saturationPressure, HeatOfVaporization = 37, TrueCriticalPressure = 38, PseudoCriticalPressure = 39,
    };

    (HysysProperties, PSVFluid) BindScenario()
    {
        PSVFluid data = NewFluid();
        _case.Nodes["Case.Relief"] = new PSVEmergScenario2 { name = "Relief", WorkingFluid = data };
        return (new HysysProperties("Case.Relief.Fluid"), data);
    }

    /// <summary>
    /// The flash-gated getters with what each reads after TPFlash(310, 900) on NewFluid.
    /// </summary>
    static readonly (Func<IPPPFluid, double> Get, double Expected)[] GatedGetters =
    {
        (f => f.Pressure(), 900), (f => f.Temperature(), 310), (f => f.VaporFraction(), 0.25), (f => f.HeatOfVaporization(), 37),
        (f => f.OverallDensity(), 1), (f => f.OverallMassEnthalpy(), 2), (f => f.OverallMassEntropy(), 3), (f => f.OverallMassHeatCapacity(), 4),
        (f => f.LiquidMassDensity(), 11), (f => f.LiquidMassEnthalpy(), 12), (f => f.LiquidMassEntropy(), 13), (f => f.LiquidMassHeatCapacity(), 14),
        (f => f.LiquidMolecularWeight(), 15), (f => f.LiquidViscosity(), 16), (f => f.LiquidSurfaceTension(), 31),
        (f => f.Cp_Cv_Ideal(), 33), (f => f.Cp_Cv_SemiIdeal(), 34), (f => f.Cp_Cv_Rigorous(), 35),
        (f => f.VaporMassDensity(), 21), (f => f.VaporMassEnthalpy(), 22), (f => f.VaporMassEntropy(), 23), (f => f.VaporMassHeatCapacity(), 24),
        (f => f.VaporMolecularWeight(), 25), (f => f.VaporViscosity(), 26), (f => f.VaporMassFraction(), 29), (f => f.VaporZFactor(), 32),
    };

    [Fact]
    public void PropertiesAfterAFlashReadTheirOwnPhaseAndQuantity()
    {
        IPPPFluid fluid = BindScenario().Item1;

        Assert.True(fluid.TPFlash(310, 900));

        Assert.All(GatedGetters, g => Assert.Equal(g.Expected, g.Get(fluid)));
        Assert.Equal(new[] { 0.9, 0.1 }, fluid.VaporComposition);
    }
}
