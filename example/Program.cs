using BelneLia.AspenCxs.CxsViewModel;
using BelneLia.EquipmentAnalysis.Properties.AspenHysys;
using PSVSizingEngine;
using SimulatorStandIn;
using System;

// The host's part: a case on the simulator stand-in with one emergency scenario and one storage tank.
static PSVFluid TwoComponentFluid(double t, double p, double vf) => new PSVFluid(t, p, vf)
{
    ComponentNames = new[] { "Methane", "n-Hexane" },
    ComponentMolecularWeights = new[] { 16.04, 86.18 },
    FeedComposition = new[] { 0.6, 0.4 },
    VapourComposition = new[] { 0.95, 0.05 },
    PseudoCriticalPressure = 4350,
    Phases =
    {
        [FluidPhase.fpFeed] = new PhaseData { Density = 45.2 },
        [FluidPhase.fpMixedLiquid] = new PhaseData { Density = 612.0 },
        [FluidPhase.fpVapour] = new PhaseData { Density = 18.7 },
    },
};

var simulatorCase = new StandInCase();
simulatorCase.Nodes["Case.Relief1"] = new PSVEmergScenario2 { name = "Relief1", WorkingFluid = TwoComponentFluid(300, 1500, 0.5) };
simulatorCase.Nodes["Case.Tank1"] = new PSVStorageTank { name = "Tank1", WorkingFluid = TwoComponentFluid(290, 101.3, 0) };
// Set before either HysysProperties below is constructed, because binding to a path asks this
// provider for the node.
CxsCaseHelper.MyDataProvider = simulatorCase;

// The sizing engine's part, through IPPPFluid.
using var scenario = new HysysProperties("Case.Relief1.Fluid");
IPPPFluid fluid = scenario;
Console.WriteLine($"TP flash at 320 K, 1200 kPa: {fluid.TPFlash(320, 1200)}");
Console.WriteLine($"P = {fluid.Pressure()} kPa, T = {fluid.Temperature()} K, vapour fraction = {fluid.VaporFraction()}");
Console.WriteLine($"densities: overall {fluid.OverallDensity()}, liquid {fluid.LiquidMassDensity()}, vapour {fluid.VaporMassDensity()} kg/m3");
double[] vapour = fluid.VaporComposition;
for (int n = 0; n < vapour.Length; n++)
{
    Console.WriteLine($"vapour {fluid.get_ComponentName(n)}: {vapour[n]}");
}
// The true critical pressure is left at zero, so, as the tests expect, the pseudo value 4350 is
// printed with rigorous False.
Console.WriteLine($"overall critical pressure {fluid.OverallCriticalPressure(out bool rigorous)} kPa, rigorous: {rigorous}");
Console.WriteLine($"isentropic expansion to 400 kPa: {fluid.IsentropicFlash(400)}, P = {fluid.Pressure()} kPa");
// The tests expect a NaN temperature to be rejected, so this prints False and the gated Pressure
// and OverallDensity then read NaN.
Console.WriteLine($"TP flash with NaN: {fluid.TPFlash(double.NaN, 1200)}, P = {fluid.Pressure()}, overall density = {fluid.OverallDensity()}");

// The tank is bound by its own path, with no .Fluid suffix.
using var tank = new HysysProperties("Case.Tank1");
Console.WriteLine($"tank: PV flash at 101.3 kPa, bubble point: {tank.PVFlash(101.3, 0)}, liquid density = {tank.LiquidMassDensity()} kg/m3");
