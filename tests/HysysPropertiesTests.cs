using BelneLia.AspenCxs.CxsViewModel;
using BelneLia.EquipmentAnalysis.Infrastructure;
using BelneLia.EquipmentAnalysis.Properties.AspenHysys;
using PSVSizingEngine;
using SimulatorStandIn;
using System;
using Xunit;

/// <summary>
/// One class, so that the tests, which share CxsCaseHelper.MyDataProvider, run one at a time.
/// </summary>
public class HysysPropertiesTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts from an empty case.
    /// </summary>
    readonly StandInCase _case = new StandInCase();

    public HysysPropertiesTests()
    {
        CxsCaseHelper.MyDataProvider = _case;
    }

    /// <summary>
    /// Offsets 0, 10 and 20 give the feed, mixed-liquid and vapour phases the values 1-9, 11-19 and
    /// 21-29, clear of the 31-39 used for whole-fluid values.
    /// </summary>
    static PhaseData Phase(int offset) => new PhaseData
    {
        Density = offset + 1, Enthalpy = offset + 2, Entropy = offset + 3, HeatCapacity = offset + 4, MolecularWeight = offset + 5,
        Viscosity = offset + 6, TrueCriticalPressure = offset + 7, PseudoCriticalPressure = offset + 8, MassFraction = offset + 9,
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

    /// <summary>
    /// The tank's saturation pressure differs from the default 36, so a read shows which node was
    /// bound.
    /// </summary>
    void AddTank(double saturationPressure)
    {
        _case.Nodes["Case.Tank"] = new PSVStorageTank { name = "Tank", WorkingFluid = NewFluid(saturationPressure) };
    }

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

        // Each getter must match its own entry: for example, VaporMassFraction 29 is
        // Phase(20).MassFraction, and Cp_Cv_Rigorous 35 is RealCpCv.
        Assert.All(GatedGetters, g => Assert.Equal(g.Expected, g.Get(fluid)));
        Assert.Equal(new[] { 0.9, 0.1 }, fluid.VaporComposition);
    }

    [Fact]
    public void BindsScenarioByFluidPathAndTankByItsPathAndNothingElse()
    {
        BindScenario();
        AddTank(46);
        // A bare fluid is neither a scenario nor a tank node, so binding to it must throw, just as
        // a missing path does.
        _case.Nodes["Case.Stream"] = NewFluid();

        Assert.Equal(36, new HysysProperties("Case.Relief.Fluid").SaturationPressure());
        Assert.Equal(46, new HysysProperties("Case.Tank").SaturationPressure());
        Assert.Throws<InvalidOperationException>(() => new HysysProperties("Case.Stream"));
        Assert.Throws<InvalidOperationException>(() => new HysysProperties("Case.Missing"));
    }

    [Fact]
    public void WholeFluidFlashesHandTheirSpecsOnInOrder()
    {
        IPPPFluid f = BindScenario().Item1;

        var flashes = new (Func<double, double, bool>[] Flash, Func<(double, double)> Read)[]
        {
            (new Func<double, double, bool>[] { f.TPFlash, f.TPFlashOverall }, () => (f.Temperature(), f.Pressure())),
            (new Func<double, double, bool>[] { f.PHFlash, f.PHFlashOverall }, () => (f.Pressure(), f.OverallMassEnthalpy())),
            (new Func<double, double, bool>[] { f.PSFlash, f.PSFlashOverall }, () => (f.Pressure(), f.OverallMassEntropy())),
            (new Func<double, double, bool>[] { f.PVFlash, f.PVFlashOverall }, () => (f.Pressure(), f.VaporFraction())),
            (new Func<double, double, bool>[] { f.TVFlash, f.TVFlashOverall }, () => (f.Temperature(), f.VaporFraction())),
        };

        int k = 0;
        foreach (var (pair, read) in flashes)
        {
            foreach (var flash in pair)
            {
                (double, double) spec = (300.0 + ++k, k / 20.0);
                Assert.True(flash(spec.Item1, spec.Item2));
                // Read returns its two values in spec order, so a flash that swapped its arguments
                // fails here.
                Assert.Equal(spec, read());
            }
        }
    }

    [Fact]
    public void PhaseFlashesFlashTheCombinedLiquidOrTheVapour()
    {
        IPPPFluid f = BindScenario().Item1;

        Assert.True(f.TPFlashLiquid(310, 900));
        Assert.Equal((310.0, 900.0, 0.0), (f.Temperature(), f.Pressure(), f.VaporFraction()));
        Assert.True(f.TPFlashVapor(311, 901));
        Assert.Equal((311.0, 901.0, 1.0), (f.Temperature(), f.Pressure(), f.VaporFraction()));
        Assert.True(f.PHFlashLiquid(800, 123));
        Assert.Equal((800.0, 123.0, 0.0), (f.Pressure(), f.OverallMassEnthalpy(), f.VaporFraction()));
        Assert.True(f.PHFlashVapor(801, 124));
        Assert.Equal((801.0, 124.0, 1.0), (f.Pressure(), f.OverallMassEnthalpy(), f.VaporFraction()));
        Assert.True(f.PVFlashLiquid(600, 0.4));
        Assert.Equal((600.0, 0.0), (f.Pressure(), f.VaporFraction()));
        Assert.True(f.PVFlashVapor(601, 0.4));
        Assert.Equal((601.0, 1.0), (f.Pressure(), f.VaporFraction()));
    }

    [Fact]
    public void ExpansionsNeedASuccessfulFlashBeforeThem()
    {
        var (hp, data) = BindScenario();
        IPPPFluid f = hp;

        Assert.False(f.IsenthalpicFlash(500));
        Assert.False(f.IsentropicFlash(500));
        Assert.False(f.IsentropicFlashFire(500));
        Assert.Equal(1000, data.Pressure);

        Assert.True(f.TPFlash(310, 900));
        Assert.True(f.IsenthalpicFlash(500));
        Assert.Equal(500, f.Pressure());
        Assert.True(f.IsentropicFlash(400));
        Assert.Equal(400, f.Pressure());
        Assert.True(f.IsentropicFlashFire(300));
        Assert.Equal(300, f.Pressure());
    }

    [Fact]
    public void FireFlashesUseStoredFireFractionsAndFailWithNoneStored()
    {
        var (hp, data) = BindScenario();
        IPPPFluid f = hp;

        Assert.False(f.PVFlashFire(600, 0.4));
        Assert.False(f.TPFlashFire(310, 900));
        Assert.Equal((300.0, 1000.0, 0.25), (data.Temperature, data.Pressure, data.VaporFraction));

        // With fpVapour, the stored fire fractions are the vapour composition 0.9 and 0.1, so
        // component 0 reads 0.9 after the flash.
        Assert.True(hp.StoreFireFractions(FluidPhaseSelection.fpVapour));
        Assert.True(f.PVFlashFire(600, 0.4));
        Assert.Equal((600.0, 0.4, 0.9), (f.Pressure(), f.VaporFraction(), f.get_Composition(0)));

        hp.ResetFluid();
        Assert.True(hp.StoreFireFractions(FluidPhaseSelection.fpVapour));
        Assert.True(f.TPFlashFire(310, 900));
        Assert.Equal((310.0, 900.0, 0.9), (f.Temperature(), f.Pressure(), f.get_Composition(0)));
    }

    [Fact]
    public void FailedOrRejectedFlashGatesTheFlashedProperties()
    {
        IPPPFluid f = BindScenario().Item1;

        foreach (var failing in new Func<bool>[] { () => f.TPFlash(double.NaN, 900), () => f.PVFlash(600, 1.5), () => f.IsenthalpicFlash(0) })
        {
            // A good flash runs first, so every gated value is set before the failure is meant to
            // clear it.
            Assert.True(f.TPFlash(310, 900));
            Assert.False(failing());
            Assert.All(GatedGetters, g => Assert.Equal(double.NaN, g.Get(f)));
            Assert.Null(f.VaporComposition);
            // Saturation pressure 36 and overall molecular weight 5, which is
            // Phase(0).MolecularWeight, are not gated and still read after a failure.
            Assert.Equal((36.0, 5.0), (f.SaturationPressure(), f.OverallMolecularWeight()));
        }
    }

    /// <summary>
    /// Matches the out overloads of the critical-pressure getters, so the three method groups fit
    /// one array. With no default here, forceRigorous is always passed.
    /// </summary>
    delegate double CriticalPressure(out bool usedRigorousMethod, bool forceRigorous);

    [Fact]
    public void CriticalPressureTakesTheTrueValueElseNaNWhenForcedElseThePseudoValue()
    {
        var (hp, data) = BindScenario();
        IPPPFluid f = hp;
        var phases = new (CriticalPressure Get, Action<double, double> Set)[]
        {
            (f.OverallCriticalPressure, (t, p) => (data.TrueCriticalPressure, data.PseudoCriticalPressure) = (t, p)),
            (f.LiquidCriticalPressure, (t, p) => (data.Phases[FluidPhase.fpMixedLiquid].TrueCriticalPressure, data.Phases[FluidPhase.fpMixedLiquid].PseudoCriticalPressure) = (t, p)),
            (f.VaporCriticalPressure, (t, p) => (data.Phases[FluidPhase.fpVapour].TrueCriticalPressure, data.Phases[FluidPhase.fpVapour].PseudoCriticalPressure) = (t, p)),
        };

        foreach (var phase in phases)
        {
            bool rigorous;
            phase.Set(50, 40);
            // A true value of 50 is taken with rigorous true. At a true value of 0, forcing gives
            // NaN; otherwise the pseudo value 40 is returned with rigorous false.
            Assert.Equal((50.0, true), (phase.Get(out rigorous, false), rigorous));
            phase.Set(0, 40);
            Assert.Equal((double.NaN, true), (phase.Get(out rigorous, true), rigorous));
            Assert.Equal((40.0, false), (phase.Get(out rigorous, false), rigorous));
            // A NaN true value with a zero pseudo value gives NaN, not 0.
            phase.Set(double.NaN, 0);
            Assert.Equal((double.NaN, false), (phase.Get(out rigorous, false), rigorous));
        }
    }

    [Fact]
    public void ComponentsReportCountNamesWeightsAndComposition()
    {
        IPPPFluid f = BindScenario().Item1;

        Assert.Equal(2, f.NumberOfComponents());
        // No fractions have been applied, so get_Composition reads the feed composition, 0.3 for
        // B.
        Assert.Equal(("B", 44.0, 0.3), (f.get_ComponentName(1), f.get_ComponentMolecularWeight(1), f.get_Composition(1)));
    }

    [Fact]
    public void OverallFractionsRevertAndLiquidVaporRatioFlashesFirst()
    {
        var (hp, data) = BindScenario();

        // Stores the feed composition 0.7 and 0.3. The fire flash then applies the vapour's 0.9,
        // while the stored value stays 0.7.
        Assert.True(hp.StoreOverallFractions());
        hp.StoreFireFractions(FluidPhaseSelection.fpVapour);
        hp.TPFlashFire(310, 900);
        Assert.Equal((0.9, 0.7), (hp.get_Composition(0), hp.get_StoredComposition(0)));
        // Reverting puts the stored 0.7 back as the current composition.
        Assert.True(hp.RevertOverallFractions());
        Assert.Equal(0.7, hp.get_Composition(0));

        // The flash at 320 K and 800 kPa is done, and then the ratio is applied, so all three
        // values read back.
        Assert.True(hp.SetLiquidVaporRatio(0.6, 320, 800));
        Assert.Equal((320.0, 800.0, 0.6), (hp.Temperature(), hp.Pressure(), hp.VaporFraction()));
        Assert.False(hp.SetLiquidVaporRatio(0.3, 330, -1));
        Assert.Equal((320.0, 800.0, 0.6), (data.Temperature, data.Pressure, data.VaporFraction));
    }

    [Fact]
    public void ResetAndReinitializeBringTheFeedStateBack()
    {
        var (hp, data) = BindScenario();
        hp.StoreFireFractions(FluidPhaseSelection.fpVapour);
        hp.TPFlashFire(310, 900);

        // Back to the constructor state and the feed composition 0.7, with the fire fractions
        // dropped.
        Assert.True(hp.ResetFluid());
        Assert.Equal((300.0, 1000.0, 0.25, 0.7), (data.Temperature, data.Pressure, data.VaporFraction, hp.get_Composition(0)));

        PSVFluid rebound = NewFluid(56);
        // The new node's fluid is moved off its constructor's 0.25, so a vapour fraction of 0.25
        // afterwards shows that ReinitializeFluid reset it. Saturation pressure 56 shows the model
        // bound the new node at the same path.
        rebound.SetLiquidVaporRatio(0.9);
        _case.Nodes["Case.Relief"] = new PSVEmergScenario2 { name = "Relief", WorkingFluid = rebound };
        hp.ReinitializeFluid();
        Assert.Equal((56.0, 0.25), (hp.SaturationPressure(), rebound.VaporFraction));
    }

    [Fact]
    public void CXSDataPathReadsAndRebindsThePath()
    {
        IPSVCXSModel model = BindScenario().Item1;
        AddTank(46);

        Assert.Equal("Case.Relief.Fluid", model.CXSDataPath);
        // Setting the path rebinds the model, as the tank's saturation pressure of 46 shows.
        model.CXSDataPath = "Case.Tank";
        Assert.Equal(("Case.Tank", 46.0), (model.CXSDataPath, ((HysysProperties)model).SaturationPressure()));
        // A path with no node throws from the setter, as it does from the constructor.
        Assert.Throws<InvalidOperationException>(() => model.CXSDataPath = "Case.Missing");
    }

    [Fact]
    public void DisposeRunsTwice()
    {
        HysysProperties hp = BindScenario().Item1;

        // The second call must not throw.
        hp.Dispose();
        hp.Dispose();
    }
}
