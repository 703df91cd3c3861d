/*
 * Declares the fluid the relief-valve sizing engine works through. Each flash takes two specs, or
 * an outlet pressure for the expansions, and returns a bool for success. The getters read
 * pressure, temperature, phase, critical-pressure and component values of the fluid's current
 * state.
 */
namespace PSVSizingEngine
{
    /// <summary>
    /// The fluid that the relief-valve sizing engine flashes and reads properties from.
    /// </summary>
    public interface IPPPFluid
    {
        bool IsFluidReady();
        void BatchRetrieveProperties();
        double Pressure();
        double Temperature();
        double VaporFraction();
        double SaturationPressure();
        int NumberOfComponents();
        double get_ComponentMolecularWeight(int Pos);
        string get_ComponentName(int Pos);
        double get_Composition(int Pos);
        double get_StoredComposition(int Pos);
        /// <summary>
        /// The tests expect null here after a failed or rejected flash.
        /// </summary>
        double[] VaporComposition { get; }
        double HeatOfVaporization();
        double OverallDensity();
        double OverallMassEnthalpy();
        double OverallMassEntropy();
        double OverallMassHeatCapacity();
        double OverallMolecularWeight();
        double OverallPseudoCriticalPressure();
        double OverallTrueCriticalPressure();
        double OverallCriticalPressure();
        /// <summary>
        /// usedRigorousMethod tells whether the true critical pressure was returned. Per the tests,
        /// a true value of zero gives NaN when forceRigorous is set and the pseudo value otherwise.
        /// </summary>
        double OverallCriticalPressure(out bool usedRigorousMethod, bool forceRigorous = false);
        double LiquidMassDensity();
        double LiquidMassEnthalpy();
        double LiquidMassEntropy();
        double LiquidMassHeatCapacity();
        double LiquidMolecularWeight();
        double LiquidSurfaceTension();
        double LiquidViscosity();
        double LiquidPseudoCriticalPressure();
        double LiquidTrueCriticalPressure();
        double LiquidCriticalPressure();
        double LiquidCriticalPressure(out bool usedRigorousMethod, bool forceRigorous = false);
        double Cp_Cv_Ideal();
        double Cp_Cv_SemiIdeal();
        double Cp_Cv_Rigorous();
        double VaporMassDensity();
        double VaporMassEnthalpy();
        double VaporMassEntropy();
        double VaporMassFraction();
        double VaporMassHeatCapacity();
        double VaporMolecularWeight();
        double VaporViscosity();
        double VaporZFactor();
        double VaporPseudoCriticalPressure();
        double VaporTrueCriticalPressure();
        double VaporCriticalPressure();
        double VaporCriticalPressure(out bool usedRigorousMethod, bool forceRigorous = false);
        /// <summary>
        /// The expansions start from the current state. Per the tests, they return false until a
        /// flash has succeeded.
        /// </summary>
        bool IsenthalpicFlash(double pout);
        bool IsentropicFlash(double pout);
        bool IsentropicFlashFire(double pout);
        bool PHFlash(double pout, double h);
        /// <summary>
        /// Per the tests, the Liquid and Vapor variants flash that phase alone and leave a vapour
        /// fraction of 0 or 1, whatever VF is passed.
        /// </summary>
        bool PHFlashLiquid(double P, double H);
        bool PHFlashOverall(double P, double H);
        bool PHFlashVapor(double P, double H);
        bool PSFlash(double pout, double s);
        bool PSFlashOverall(double P, double S);
        bool PVFlash(double P, double Vf);
        /// <summary>
        /// The Fire flashes work on previously stored fire fractions and, per the tests, fail when
        /// none are stored.
        /// </summary>
        bool PVFlashFire(double P, double VF);
        bool PVFlashLiquid(double P, double VF);
        bool PVFlashOverall(double P, double VF);
        bool PVFlashVapor(double P, double VF);
        bool TPFlash(double t, double p);
        bool TPFlashFire(double t, double p);
        bool TPFlashLiquid(double T, double P);
        bool TPFlashOverall(double T, double P);
        bool TPFlashVapor(double T, double P);
        bool TVFlash(double t, double Vf);
        bool TVFlashOverall(double T, double VF);
        void ReinitializeFluid();
    }
}
