/*
 * Declares managed views of COM interfaces and enums so .NET code can call a fluid model, a
 * storage tank and an emergency scenario on a COM server without a separate interop assembly. Each
 * interface is a ComImport type whose members carry DispIds and marshaling rules, and the runtime
 * routes every call to the underlying COM object. A caller can reach a PSVFluid through
 * WorkingFluid on a tank or scenario, run a flash method, then read scalar, per-phase or
 * per-component values. Types are matched across assemblies by GUID and name.
 */
namespace Belnelia.HYSYS
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeIdentifier marks this as an embedded interop type, so it is treated as equivalent to any
    /// declaration with the same GUID. Changing the GUID breaks that equivalence and stops the cast
    /// to this interface from succeeding on the COM object.
    /// </summary>
    [Guid("D5835002-D60F-49C6-A2A2-56171C9AC52F"), TypeIdentifier]
    [ComImport]
    public interface PSVFluid : _IViewable
    {
        /// <summary>
        /// Each interface in this file redeclares name at DispId 0, because a ComImport interface
        /// does not carry its base interface's members into its own layout. The string crosses as a
        /// BSTR in both directions.
        /// </summary>
        [DispId(0)]
        string name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The meaning of Out1 and Out2 depends on flashType. The bool result is returned as is and
        /// is not turned into an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040000)]
        bool FlashFluid([In] Belnelia.HYSYS.FlashType_enum flashType, [In] double Out1, [In] double Out2);
        /// <summary>
        /// Ptype uses PhaseType_enum, not PSVFluidPhase_enum; the two enums number phases
        /// differently, so values must not be cast across.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040001)]
        bool FlashFluidPhase([In] Belnelia.HYSYS.PhaseType_enum Ptype, [In] Belnelia.HYSYS.FlashType_enum flashType, [In] double Out1, [In] double Out2);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040002)]
        bool IsentropicFlash([In] double Pout);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040003)]
        bool IsenthalpicFlash([In] double Pout);
        /// <summary>
        /// StoreFireFractions and StoreOverallFractions pair with ApplyFireFractions and
        /// ApplyOverallFractions. StoreVaporFractions has no Apply counterpart in this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040004)]
        bool StoreVaporFractions();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040005)]
        bool StoreFireFractions([In] Belnelia.HYSYS.PSVFluidPhase_enum Phase);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040006)]
        bool ApplyFireFractions();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040007)]
        bool StoreOverallFractions();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040008)]
        bool ApplyOverallFractions();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040009)]
        bool SetLiquidVaporRatio([In] double Ratio);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6004000a)]
        void ResetFluid();
        /// <summary>
        /// Pressure and the scalar properties below expose only getters here, so none of them can
        /// be set through this interface.
        /// </summary>
        [DispId(0x6004000b)]
        double Pressure { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6004000b)] get; }
        [DispId(0x6004000c)]
        double Temperature { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6004000c)] get; }
        /// <summary>
        /// IndexerName gives the indexer the name PhaseMassFraction in metadata, while C# callers
        /// still write fluid[phase].
        /// </summary>
        [DispId(0x6004000d), IndexerName("PhaseMassFraction")]
        double this[[In] Belnelia.HYSYS.PSVFluidPhase_enum Phase] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6004000d)] get; }
        /// <summary>
        /// These SpecialName get_ methods are accessors of parameterized COM properties. C# cannot
        /// declare named indexed properties, so callers invoke them as ordinary methods with a
        /// PSVFluidPhase_enum argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x6004000e)]
        double get_PhaseMassDensity([In] Belnelia.HYSYS.PSVFluidPhase_enum Phase);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x6004000f)]
        double get_PhaseMassEnthalpy([In] Belnelia.HYSYS.PSVFluidPhase_enum Phase);
        [DispId(0x60040010), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        double get_PhaseMassEntropy([In] Belnelia.HYSYS.PSVFluidPhase_enum Phase);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x60040011)]
        double get_PhaseMassHeatCapacity([In] Belnelia.HYSYS.PSVFluidPhase_enum Phase);
        [DispId(0x60040012), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        double get_PhaseMolecularWeight([In] Belnelia.HYSYS.PSVFluidPhase_enum Phase);
        [DispId(0x60040013), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        double get_PhaseViscosity([In] Belnelia.HYSYS.PSVFluidPhase_enum Phase);
        [DispId(0x60040016)]
        double LiquidSurfaceTension { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040016)] get; }
        [DispId(0x60040017)]
        double VaporFraction { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040017)] get; }
        [DispId(0x60040018)]
        double VaporZFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040018)] get; }
        [DispId(0x60040019)]
        double IdealCpCv { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040019)] get; }
        [DispId(0x6004001a)]
        double SemiIdealCpCv { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6004001a)] get; }
        [DispId(0x6004001b)]
        double RealCpCv { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6004001b)] get; }
        [DispId(0x6004001c)]
        double SaturationPressure { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6004001c)] get; }
        [DispId(0x6004001d)]
        double HeatOfVaporization { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6004001d)] get; }
        [DispId(0x6004001e)]
        double TrueCriticalPressure { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6004001e)] get; }
        [DispId(0x6004001f)]
        double PseudoCriticalPressure { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6004001f)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040020), SpecialName]
        double get_PhaseTrueCriticalPressure([In] Belnelia.HYSYS.PSVFluidPhase_enum Phase);
        [DispId(0x60040021), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        double get_PhasePseudoCriticalPressure([In] Belnelia.HYSYS.PSVFluidPhase_enum Phase);
        /// <summary>
        /// NumComponents bounds the pos and Position arguments of the component methods below. The
        /// index base is set by the COM server, not by this declaration.
        /// </summary>
        [DispId(0x60040022)]
        int NumComponents { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040022)] get; }
        /// <summary>
        /// BSTR return marshaling converts the name to a managed string and frees the native copy.
        /// </summary>
        [DispId(0x60040023), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ComponentName([In] int pos);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040024), SpecialName]
        double get_ComponentMolecularWeight([In] int pos);
        [SpecialName, DispId(0x60040025), MethodImpl(MethodImplOptions.InternalCall)]
        double get_Composition([In] int Position);
        [SpecialName, DispId(0x60040026), MethodImpl(MethodImplOptions.InternalCall)]
        double get_StoredComposition([In] int pos);
        [DispId(0x60040027), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        double get_VaporComposition([In] int pos);
    }

    /// <summary>
    /// This tank interface and PSVEmergScenario2 both expose WorkingFluid at DispId 0x60040005, but
    /// they type it differently.
    /// </summary>
    [Guid("C0F84FDC-937B-417B-B365-2528AA74F8A4"), TypeIdentifier]
    [ComImport]
    [DefaultMember("name")]
    public interface PSVStorageTank : _IViewable
    {
        [DispId(0)]
        string name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Because this is typed as object marshaled from IUnknown, callers must cast it to
        /// PSVFluid. That cast queries the COM object and throws InvalidCastException if the
        /// interface is unsupported.
        /// </summary>
        [DispId(0x60040005)]
        object WorkingFluid { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040005)] get; }
    }

    [Guid("4317C64A-0DED-4327-9186-D393CFFE6B7A"), TypeIdentifier]
    [ComImport]
    [DefaultMember("name")]
    public interface PSVEmergScenario2 : _IViewable
    {
        [DispId(0)]
        string name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Because this is marshaled directly as a PSVFluid interface pointer, no cast is needed,
        /// unlike PSVStorageTank.WorkingFluid.
        /// </summary>
        [DispId(0x60040005)]
        PSVFluid WorkingFluid { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040005)] get; }
    }

    /// <summary>
    /// The scope GUID and full name let this enum unify with identical declarations elsewhere. The
    /// explicit values are what crosses to COM, so renumbering them changes which flash is
    /// requested.
    /// </summary>
    [TypeIdentifier("DFC1C58B-AE9F-11CF-8EB2-0020AF119B90", "Belnelia.HYSYS.FlashType_enum")]
    public enum FlashType_enum
    {
        ftTPFlash = 0,
        ftPHFlash = 1,
        ftPSFlash = 2,
        ftPVFlash = 3,
        ftTVFlash = 4
    }

    [TypeIdentifier("DFC1C58B-AE9F-11CF-8EB2-0020AF119B90", "Belnelia.HYSYS.PhaseType_enum")]
    public enum PhaseType_enum
    {
        ptVapourPhase = 0,
        ptLiquidPhase = 1,
        ptLiquid2Phase = 2,
        ptCombinedLiquidPhase = 3,
        ptSolidPhase = 4,
        ptCombinedPhase = 5,
        ptPolymerPhase = 6,
        ptUnknownPhase = 7
    }

    /// <summary>
    /// The values are implicit, running from fpVapour at 0 to fpSolid at 5. Inserting or reordering
    /// a member shifts every later value sent to COM.
    /// </summary>
    [TypeIdentifier("DFC1C58B-AE9F-11CF-8EB2-0020AF119B90", "Belnelia.HYSYS.PSVFluidPhase_enum")]
    public enum PSVFluidPhase_enum
    {
        fpVapour,
        fpLiq1,
        fpLiq2,
        /// <summary>
        /// fpFeed is 3, while 3 in PhaseType_enum is ptCombinedLiquidPhase, so casting fpFeed
        /// across would select a combined liquid phase.
        /// </summary>
        fpFeed,
        fpMixedLiquid,
        fpSolid
    }

    /// <summary>
    /// This is the base of all three viewable interfaces and derives from _IRoot.
    /// DefaultMember("name") makes name the default member for late-bound callers.
    /// </summary>
    [DefaultMember("name"), Guid("DFC1C572-AE9F-11CF-8EB2-0020AF119B90"), TypeIdentifier, ComImport]
    public interface _IViewable : _IRoot
    {
        [DispId(0)]
        string name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// This interface declares no members and serves only as the root of the hierarchy under its
    /// own GUID.
    /// </summary>
    [Guid("6A261274-992D-4672-8F79-2D4FE43F4641"), TypeIdentifier, ComImport]
    public interface _IRoot
    {
    }
}
