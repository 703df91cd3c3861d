// Stand-in for the process simulator's fluid, a host program that can't be had here. It does no
// thermodynamics: it holds the data that the host's part sets, and a flash only takes its specs as
// the new state.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using static SimulatorStandIn.FlashType;

namespace SimulatorStandIn
{
    /// <summary>
    /// The type library's numbers, which are what cross the COM boundary.
    /// </summary>
    public enum FlashType { ftTPFlash, ftPHFlash, ftPSFlash, ftPVFlash, ftTVFlash }

    public enum FluidPhase { fpVapour = 0, fpFeed = 3, fpMixedLiquid = 4 }

    public enum PhaseType { ptVapourPhase = 0 }

    public class PhaseData
    {
        public double Density { get; set; }
        public double Enthalpy { get; set; }
        public double Entropy { get; set; }
        public double HeatCapacity { get; set; }
        public double MolecularWeight { get; set; }
        public double Viscosity { get; set; }
        public double TrueCriticalPressure { get; set; }
        public double PseudoCriticalPressure { get; set; }
        public double MassFraction { get; set; }
    }

    public class PSVFluid
    {
        readonly (double T, double P, double VF) _first;
        double[] _composition, _vapourFractions, _fireFractions, _overallFractions;

        /// <summary>
        /// The state given here is the one that ResetFluid puts back.
        /// </summary>
        public PSVFluid(double temperature, double pressure, double vaporFraction)
        {
            _first = (temperature, pressure, vaporFraction);
            (Temperature, Pressure, VaporFraction) = _first;
        }

        public string name { get; set; }
        public string[] ComponentNames { get; set; }
        public double[] ComponentMolecularWeights { get; set; }
        public double[] FeedComposition { get; set; }
        public double[] VapourComposition { get; set; }
        /// <summary>
        /// Keyed by fpFeed, fpMixedLiquid and fpVapour.
        /// </summary>
        public Dictionary<FluidPhase, PhaseData> Phases { get; } = new Dictionary<FluidPhase, PhaseData>();
        public double LiquidSurfaceTension { get; set; }
        public double VaporZFactor { get; set; }
        public double IdealCpCv { get; set; }
        public double SemiIdealCpCv { get; set; }
        public double RealCpCv { get; set; }
        public double SaturationPressure { get; set; }
        public double HeatOfVaporization { get; set; }
        public double TrueCriticalPressure { get; set; }
        public double PseudoCriticalPressure { get; set; }
        public double Temperature { get; private set; }
        public double Pressure { get; private set; }
        public double VaporFraction { get; private set; }

        double[] Current => _composition ?? FeedComposition;

        /// <summary>
        /// A pressure of zero or less, or a vapour fraction outside 0..1, does not converge: false,
        /// and nothing changes.
        /// </summary>
        public bool FlashFluid(FlashType flashType, double Out1, double Out2)
        {
            var (t, p, vf) = flashType switch
            {
                ftTPFlash => (Out1, Out2, VaporFraction),
                ftTVFlash => (Out1, Pressure, Out2),
                ftPVFlash => (Temperature, Out1, Out2),
                _ => (Temperature, Out1, VaporFraction),
            };
            if (p <= 0 || vf < 0 || vf > 1) return false;

            // A PH or PS flash here only records its spec on the feed phase and keeps the
            // temperature. A simulator instead solves for the temperature that meets the enthalpy
            // or entropy.
            if (flashType == ftPHFlash) Phases[FluidPhase.fpFeed].Enthalpy = Out2;
            if (flashType == ftPSFlash) Phases[FluidPhase.fpFeed].Entropy = Out2;
            (Temperature, Pressure, VaporFraction) = (t, p, vf);
            return true;
        }

        public bool FlashFluidPhase(PhaseType Ptype, FlashType flashType, double Out1, double Out2)
        {
            if (!FlashFluid(flashType, Out1, Out2)) return false;
            VaporFraction = Ptype == PhaseType.ptVapourPhase ? 1 : 0;
            return true;
        }

        /// <summary>
        /// An isentropic flash in this stub is the isenthalpic one, which only sets the pressure. A
        /// simulator would hold entropy rather than enthalpy constant and recompute the temperature
        /// and phases.
        /// </summary>
        public bool IsentropicFlash(double Pout) => IsenthalpicFlash(Pout);

        public bool IsenthalpicFlash(double Pout)
        {
            if (Pout <= 0) return false;
            Pressure = Pout;
            return true;
        }

        public bool StoreVaporFractions()
        {
            _vapourFractions = (double[])VapourComposition.Clone();
            return true;
        }

        public bool StoreFireFractions(FluidPhase Phase)
        {
            _fireFractions = (double[])(Phase == FluidPhase.fpVapour ? VapourComposition : Current).Clone();
            return true;
        }

        public bool ApplyFireFractions() => Apply(_fireFractions);

        public bool StoreOverallFractions()
        {
            _overallFractions = (double[])Current.Clone();
            return true;
        }

        public bool ApplyOverallFractions() => Apply(_overallFractions);

        bool Apply(double[] stored)
        {
            if (stored == null) return false;
            _composition = (double[])stored.Clone();
            return true;
        }

        public bool SetLiquidVaporRatio(double Ratio)
        {
            if (Ratio < 0 || Ratio > 1) return false;
            VaporFraction = Ratio;
            return true;
        }

        public void ResetFluid()
        {
            (Temperature, Pressure, VaporFraction) = _first;
            _composition = _vapourFractions = _fireFractions = _overallFractions = null;
        }

        [IndexerName("PhaseMassFraction")]
        public double this[FluidPhase Phase] => Phases[Phase].MassFraction;
        public double get_PhaseMassDensity(FluidPhase Phase) => Phases[Phase].Density;
        public double get_PhaseMassEnthalpy(FluidPhase Phase) => Phases[Phase].Enthalpy;
        public double get_PhaseMassEntropy(FluidPhase Phase) => Phases[Phase].Entropy;
        public double get_PhaseMassHeatCapacity(FluidPhase Phase) => Phases[Phase].HeatCapacity;
        public double get_PhaseMolecularWeight(FluidPhase Phase) => Phases[Phase].MolecularWeight;
        public double get_PhaseViscosity(FluidPhase Phase) => Phases[Phase].Viscosity;
        public double get_PhaseTrueCriticalPressure(FluidPhase Phase) => Phases[Phase].TrueCriticalPressure;
        public double get_PhasePseudoCriticalPressure(FluidPhase Phase) => Phases[Phase].PseudoCriticalPressure;
        public int NumComponents => ComponentNames.Length;
        public string get_ComponentName(int pos) => ComponentNames[pos];
        public double get_ComponentMolecularWeight(int pos) => ComponentMolecularWeights[pos];
        public double get_Composition(int Position) => Current[Position];
        public double get_StoredComposition(int pos) => _overallFractions[pos];
        public double get_VaporComposition(int pos) => _vapourFractions[pos];
    }
}
