/*
 * Wraps one fluid object and passes on its flashes and property reads, where a flash sets the
 * fluid to a state from two given values. Many property getters share one rule through
 * `_lastFlashSucceeded`: they return NaN, or null for the vapour composition, unless the most
 * recent flash succeeded. Each flash clears that flag first, rejects NaN inputs, and sets the flag
 * again only when the wrapped fluid reports success. Critical pressures try the true value first
 * and fall back to the pseudo value. `ReinitializeFluid` and the `CXSDataPath` setter drop the
 * wrapped objects and resolve them again from a path.
 */
using Belnelia.HYSYS;
using BelneLia.EquipmentAnalysis.Infrastructure;
using PSVSizingEngine;
using static Belnelia.HYSYS.PSVFluidPhase_enum;
using static Belnelia.HYSYS.PhaseType_enum;

namespace BelneLia.EquipmentAnalysis.Properties.AspenHysys
{
    public partial class HysysProperties
    {
        #region IPPPFluid Methods

        /// <summary>
        /// Always reports ready. It checks neither the flash flag nor the wrapped fluid.
        /// </summary>
        public bool IsFluidReady()
        {
            return true;
        }
        /// <summary>
        /// Does nothing. Every property here is read from the wrapped fluid when it is asked for.
        /// </summary>
        public void BatchRetrieveProperties()
        {
        }

        public double Pressure()
        {
            // The flag is false after construction and after any failed flash. Until a flash
            // succeeds, every gated getter returns NaN rather than whatever the wrapped fluid
            // currently holds.
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.Pressure;
        }

        public double Temperature()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.Temperature;
        }

        public double VaporFraction()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.VaporFraction;
        }

        public double SaturationPressure()
        {
            // Not gated on the flash flag, so it is read whatever the last flash did.
            return _refFluid.SaturationPressure;
        }

        public int NumberOfComponents()
        {
            // Also ungated. `VaporComposition` walks positions 0 through this count minus one.
            return _refFluid.NumComponents;
        }

        public double get_ComponentMolecularWeight(int Pos)
        {
            return _refFluid.get_ComponentMolecularWeight(Pos);
        }

        public string get_ComponentName(int Pos)
        {
            return _refFluid.get_ComponentName(Pos);
        }

        public double get_Composition(int Pos)
        {
            return _refFluid.get_Composition(Position: Pos);
        }

        public double get_StoredComposition(int Pos)
        {
            return _refFluid.get_StoredComposition(Pos);
        }

        public double[] VaporComposition
        {
            get
            {
                // Returns null, not an empty array, when the last flash failed.
                if (!_lastFlashSucceeded) return null;

                // Runs before the per-component reads on every access. A fluid with 3 components
                // then gives three reads, at positions 0, 1 and 2, into a new array each time.
                _refFluid.StoreVaporFractions();
                int components = NumberOfComponents();
                double[] result = new double[components];

                for (int n = 0; n < components; n++)
                {
                    result[n] = _refFluid.get_VaporComposition(n);
                }

                return result;
            }
        }

        public double HeatOfVaporization()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.HeatOfVaporization;
        }

        public double OverallDensity()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            // The "Overall" getters read the feed phase, which stands for the whole fluid rather
            // than one phase.
            return _refFluid.get_PhaseMassDensity(Phase: fpFeed);
        }

        public double OverallMassEnthalpy()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.get_PhaseMassEnthalpy(Phase: fpFeed);
        }

        public double OverallMassEntropy()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.get_PhaseMassEntropy(Phase: fpFeed);
        }

        public double OverallMassHeatCapacity()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.get_PhaseMassHeatCapacity(Phase: fpFeed);
        }

        public double OverallMolecularWeight()
        {
            // Unlike the other Overall getters, the molecular weight and the critical pressures
            // below are not gated on the flash flag.
            return _refFluid.get_PhaseMolecularWeight(Phase: fpFeed);
        }

        public double OverallPseudoCriticalPressure()
        {
            return _refFluid.PseudoCriticalPressure;
        }

        public double OverallTrueCriticalPressure()
        {
            return _refFluid.TrueCriticalPressure;
        }

        public double OverallCriticalPressure()
        {
            // Discards the method flag and never forces the rigorous path.
            return OverallCriticalPressure(out _, false);
        }

        /// <summary>
        /// For example, a true Pc of 4500 is returned with the flag true. A true Pc of 0 with a
        /// pseudo Pc of 4200 gives 4200 with the flag false. If forceRigorous is set and the true
        /// Pc is NaN, the result is NaN with the flag true.
        /// </summary>
        public double OverallCriticalPressure(out bool usedRigorousMethod, bool forceRigorous = false)
        {
            double result = OverallTrueCriticalPressure();

            // A true value counts only if it is a number and positive; NaN, zero and negative
            // values all fall through.
            if (!double.IsNaN(result) && result > 0)
            {
                usedRigorousMethod = true;
            }
            else if (forceRigorous)
            {
                // The flag stays true even though no value came back. The caller asked for the
                // rigorous method, and the NaN result shows that it gave nothing.
                usedRigorousMethod = true;
                result = double.NaN;
            }
            else
            {
                usedRigorousMethod = false;

                result = OverallPseudoCriticalPressure();

                // A NaN pseudo value also leaves this branch as NaN, because the comparison is
                // false and NaN is returned unchanged.
                if (result <= 0)
                {
                    result = double.NaN;
                }
            }

            return result;
        }

        public double LiquidMassDensity()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            // The liquid getters read the mixed-liquid phase.
            return _refFluid.get_PhaseMassDensity(Phase: fpMixedLiquid);
        }

        public double LiquidMassEnthalpy()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.get_PhaseMassEnthalpy(Phase: fpMixedLiquid);
        }

        public double LiquidMassEntropy()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.get_PhaseMassEntropy(Phase: fpMixedLiquid);
        }

        public double LiquidMassHeatCapacity()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.get_PhaseMassHeatCapacity(Phase: fpMixedLiquid);
        }

        public double LiquidMolecularWeight()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.get_PhaseMolecularWeight(Phase: fpMixedLiquid);
        }

        public double LiquidSurfaceTension()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.LiquidSurfaceTension;
        }

        public double LiquidViscosity()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.get_PhaseViscosity(Phase: fpMixedLiquid);
        }
        public double LiquidPseudoCriticalPressure()
        {
            // The liquid critical pressures are not gated on the flash flag.
            return _refFluid.get_PhasePseudoCriticalPressure(Phase: fpMixedLiquid);
        }

        public double LiquidTrueCriticalPressure()
        {
            return _refFluid.get_PhaseTrueCriticalPressure(Phase: fpMixedLiquid);
        }

        public double LiquidCriticalPressure()
        {
            return LiquidCriticalPressure(out _, false);
        }

        /// <summary>
        /// Same choice between true and pseudo values as the overall version, applied to the
        /// mixed-liquid phase.
        /// </summary>
        public double LiquidCriticalPressure(out bool usedRigorousMethod, bool forceRigorous = false)
        {
            double result = LiquidTrueCriticalPressure();

            if (!double.IsNaN(result) && result > 0)
            {
                usedRigorousMethod = true;
            }
            else if (forceRigorous)
            {
                usedRigorousMethod = true;
                result = double.NaN;
            }
            else
            {
                usedRigorousMethod = false;

                result = LiquidPseudoCriticalPressure();

                if (result <= 0)
                {
                    result = double.NaN;
                }
            }

            return result;
        }

        public double Cp_Cv_Ideal()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.IdealCpCv;
        }

        public double Cp_Cv_SemiIdeal()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.SemiIdealCpCv;
        }

        public double Cp_Cv_Rigorous()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.RealCpCv;
        }

        public double VaporMassDensity()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.get_PhaseMassDensity(Phase: fpVapour);
        }

        public double VaporMassEnthalpy()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.get_PhaseMassEnthalpy(Phase: fpVapour);
        }

        public double VaporMassEntropy()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.get_PhaseMassEntropy(Phase: fpVapour);
        }

        public double VaporMassFraction()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            // Read through the wrapped fluid's indexer with the vapour phase, apart from the
            // `VaporFraction` property.
            return _refFluid[fpVapour];
        }

        public double VaporMassHeatCapacity()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.get_PhaseMassHeatCapacity(Phase: fpVapour);
        }

        public double VaporMolecularWeight()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.get_PhaseMolecularWeight(Phase: fpVapour);
        }

        public double VaporViscosity()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.get_PhaseViscosity(Phase: fpVapour);
        }

        public double VaporZFactor()
        {
            if (!_lastFlashSucceeded) return double.NaN;
            return _refFluid.VaporZFactor;
        }

        public double VaporPseudoCriticalPressure()
        {
            // The vapour critical pressures are not gated on the flash flag.
            return _refFluid.get_PhasePseudoCriticalPressure(Phase: fpVapour);
        }

        public double VaporTrueCriticalPressure()
        {          
            return _refFluid.get_PhaseTrueCriticalPressure(Phase: fpVapour);
        }

        public double VaporCriticalPressure()
        {
            return VaporCriticalPressure(out _, false);
        }

        /// <summary>
        /// Same fallback rules as the overall and liquid versions, for the vapour phase.
        /// </summary>
        public double VaporCriticalPressure(out bool usedRigorousMethod, bool forceRigorous = false)
        {
            double result = VaporTrueCriticalPressure();

            if (!double.IsNaN(result) && result > 0)
            {
                usedRigorousMethod = true;
            } 
            else if (forceRigorous)
            {
                usedRigorousMethod = true;
                result = double.NaN;
            }
            else
            {
                usedRigorousMethod = false;

                result = VaporPseudoCriticalPressure();

                if (result <= 0)
                {
                    result = double.NaN;
                }
            }

            return result;
        }

        public bool IsenthalpicFlash(double pout)
        {
            // Flashes from the current state at a new pressure, so it refuses to run unless the
            // previous flash succeeded. In that case it returns false and leaves the flag false.
            if (!_lastFlashSucceeded) return false;
            // Cleared before the NaN check, so a NaN pressure also leaves the gated getters
            // returning NaN.
            _lastFlashSucceeded = false;

            if (double.IsNaN(pout))
                return false;

            bool succeeded = _refFluid.IsenthalpicFlash(Pout: pout);

            if (succeeded)
            {
                _lastFlashSucceeded = true;
            }

            return succeeded;
        }

        public bool IsentropicFlash(double pout)
        {
            if (!_lastFlashSucceeded) return false;
            _lastFlashSucceeded = false;

            if (double.IsNaN(pout))
                return false;

            bool succeeded = _refFluid.IsentropicFlash(Pout: pout);

            if (succeeded)
            {
                _lastFlashSucceeded = true;
            }

            return succeeded;
        }

        public bool IsentropicFlashFire(double pout)
        {
            // Calls the plain isentropic flash and applies no fire fractions, unlike `PVFlashFire`
            // and `TPFlashFire`.
            return IsentropicFlash(pout: pout);
        }

        /// <summary>
        /// Needs no earlier successful flash. Out1 takes the pressure and Out2 the enthalpy.
        /// </summary>
        public bool PHFlash(double pout, double h)
        {
            _lastFlashSucceeded = false;

            if (double.IsNaN(pout) || double.IsNaN(h))
                return false;

            bool succeeded = _refFluid.FlashFluid(flashType: FlashType_enum.ftPHFlash, Out1: pout, Out2: h);

            if (succeeded)
            {
                _lastFlashSucceeded = true;
            }

            return succeeded;
        }

        public bool PHFlashLiquid(double P, double H)
        {
            _lastFlashSucceeded = false;

            if (double.IsNaN(P) || double.IsNaN(H))
                return false;

            // The phase-specific flashes limit the wrapped flash to the combined liquid phase or
            // the vapour phase.
            bool succeeded = _refFluid.FlashFluidPhase(Ptype: ptCombinedLiquidPhase, flashType: FlashType_enum.ftPHFlash, Out1: P, Out2: H);

            if (succeeded)
            {
                _lastFlashSucceeded = true;
            }

            return succeeded;
        }

        public bool PHFlashOverall(double P, double H)
        {
            // The "Overall" flash methods pass straight to the plain flash of the same type.
            return PHFlash(P, H);
        }

        public bool PHFlashVapor(double P, double H)
        {
            _lastFlashSucceeded = false;

            if (double.IsNaN(P) || double.IsNaN(H))
                return false;

            bool succeeded = _refFluid.FlashFluidPhase(Ptype: ptVapourPhase, flashType: FlashType_enum.ftPHFlash, Out1: P, Out2: H);

            if (succeeded)
            {
                _lastFlashSucceeded = true;
            }

            return succeeded;
        }

        public bool PSFlash(double pout, double s)
        {
            _lastFlashSucceeded = false;

            if (double.IsNaN(pout) || double.IsNaN(s))
                return false;

            bool succeeded = _refFluid.FlashFluid(flashType: FlashType_enum.ftPSFlash, Out1: pout, Out2: s);

            if (succeeded)
            {
                _lastFlashSucceeded = true;
            }

            return succeeded;
        }

        public bool PSFlashOverall(double P, double S)
        {
            return PSFlash(P, S);
        }

        public bool PVFlash(double P, double Vf)
        {
            _lastFlashSucceeded = false;

            if (double.IsNaN(P) || double.IsNaN(Vf))
                return false;
           
            bool succeeded = _refFluid.FlashFluid(flashType: FlashType_enum.ftPVFlash, Out1: P, Out2: Vf);

            if (succeeded)
            {
                _lastFlashSucceeded = true;
            }

            return succeeded;
        }

        public bool PVFlashFire(double P, double VF)
        {
            _lastFlashSucceeded = false;

            // Applies the fire fractions to the wrapped fluid before the PV flash. If that step
            // fails, no flash runs, false is returned and the flag stays cleared.
            if (!_refFluid.ApplyFireFractions())
                return false;

            return PVFlash(P, VF);
        }

        public bool PVFlashLiquid(double P, double VF)
        {
            _lastFlashSucceeded = false;

            if (double.IsNaN(P) || double.IsNaN(VF))
                return false;

            bool succeeded = _refFluid.FlashFluidPhase(Ptype: ptCombinedLiquidPhase, flashType: FlashType_enum.ftPVFlash, Out1: P, Out2: VF);

            if (succeeded)
            {
                _lastFlashSucceeded = true;
            }

            return succeeded;
        }

        public bool PVFlashOverall(double P, double VF)
        {
            return PVFlash(P, VF);
        }

        public bool PVFlashVapor(double P, double VF)
        {
            _lastFlashSucceeded = false;

            if (double.IsNaN(P) || double.IsNaN(VF))
                return false;

            bool succeeded = _refFluid.FlashFluidPhase(Ptype: ptVapourPhase, flashType: FlashType_enum.ftPVFlash, Out1: P, Out2: VF);

            if (succeeded)
            {
                _lastFlashSucceeded = true;
            }

            return succeeded;
        }

        /// <summary>
        /// The argument order is temperature first, then pressure, the reverse of the P-first
        /// flashes. The same order goes to Out1 and Out2.
        /// </summary>
        public bool TPFlash(double t, double p)
        {
            _lastFlashSucceeded = false;

            if (double.IsNaN(t) || double.IsNaN(p))
                return false;

            bool succeeded = _refFluid.FlashFluid(flashType: FlashType_enum.ftTPFlash, Out1: t, Out2: p);

            if (succeeded)
            {
                _lastFlashSucceeded = true;
            }

            return succeeded;
        }

        public bool TPFlashFire(double t, double p)
        {
            _lastFlashSucceeded = false;

            // Same pattern as `PVFlashFire`: the fire fractions are applied first, and no TP flash
            // runs if applying them fails.
            if (!_refFluid.ApplyFireFractions())
                return false;

            return TPFlash(t, p);
        }

        public bool TPFlashLiquid(double T, double P)
        {
            _lastFlashSucceeded = false;

            if (double.IsNaN(T) || double.IsNaN(P))
                return false;

            bool succeeded = _refFluid.FlashFluidPhase(Ptype: ptCombinedLiquidPhase, flashType: FlashType_enum.ftTPFlash, Out1: T, Out2: P);

            if (succeeded)
            {
                _lastFlashSucceeded = true;
            }

            return succeeded;
        }

        public bool TPFlashOverall(double T, double P)
        {
            return TPFlash(T, P);
        }

        public bool TPFlashVapor(double T, double P)
        {
            _lastFlashSucceeded = false;

            if (double.IsNaN(T) || double.IsNaN(P))
                return false;

            bool succeeded = _refFluid.FlashFluidPhase(Ptype: ptVapourPhase, flashType: FlashType_enum.ftTPFlash, Out1: T, Out2: P);

            if (succeeded)
            {
                _lastFlashSucceeded = true;
            }

            return succeeded;
        }

        public bool TVFlash(double t, double Vf)
        {
            _lastFlashSucceeded = false;

            if (double.IsNaN(t) || double.IsNaN(Vf))
                return false;

            bool succeeded = _refFluid.FlashFluid(flashType: FlashType_enum.ftTVFlash, Out1: t, Out2: Vf);

            if (succeeded)
            {
                _lastFlashSucceeded = true;
            }

            return succeeded;
        }

        public bool TVFlashOverall(double T, double VF)
        {
            return TVFlash(T, VF);
        }

        /// <summary>
        /// The order matters. `_ReleaseAll` nulls `_refFluid`, `_Initialize` must assign it again
        /// from the stored path, and only then can `ResetFluid` use it.
        /// </summary>
        public void ReinitializeFluid()
        {
            _ReleaseAll();
            _Initialize(_path);
            ResetFluid();
        }

        #endregion

        #region PPPFluid Methods

        public bool ResetFluid() 
        {
            // The wrapped reset's outcome is not checked, so this always returns true.
            _refFluid.ResetFluid();
            return true;
        }

        /// <summary>
        /// Sets the current fluid to a specific vapor fraction and a P and T.
        /// </summary>
        public bool SetLiquidVaporRatio(double VF, double T, double P)
        {
            // Flashes at T and P first. If that fails, the vapour fraction is never set. If the
            // flash succeeds but setting the ratio fails, the flash flag stays true.
            if (!(TPFlash(T, P)))
                return false;
            return _refFluid.SetLiquidVaporRatio(VF);
        }

        /// <summary>
        /// Sets the current fluid to a specific vapor fraction.
        /// </summary>
        public bool SetLiquidVaporRatio(double VF)
        {
            // Sets the ratio on the current state without a flash and leaves the flash flag
            // untouched.
            return _refFluid.SetLiquidVaporRatio(VF);
        }

        public bool StoreFireFractions(FluidPhaseSelection selectedPhase = FluidPhaseSelection.fpUsedSetting)
        {
            // Casts the selection straight to the wrapped library's phase enum, which relies on
            // both enums sharing the same underlying values.
            return _refFluid.StoreFireFractions((PSVFluidPhase_enum)selectedPhase);
        }

        public bool StoreOverallFractions()
        {
            // Pairs with `RevertOverallFractions`, which applies the overall fractions back to the
            // wrapped fluid.
            return _refFluid.StoreOverallFractions();
        }

        public bool RevertOverallFractions()
        {
            return _refFluid.ApplyOverallFractions();
        }

        #endregion

        #region IPSVCXSModel Methods

        string IPSVCXSModel.CXSDataPath 
        { 
            // Returns the last path given to `_Initialize`.
            get => _path;
            set
            {
                // Unlike `ReinitializeFluid`, the setter does not reset the fluid after resolving
                // the new path. `_Initialize` stores the path before looking it up, so it is kept
                // even if the lookup throws.
                _ReleaseAll();
                _Initialize(value);
            }
        }

        #endregion
    }
}
