/*
 * Resolves a path through the CXS data provider's "GetDispatch" action to either an emergency
 * scenario or a storage tank, and keeps that object's working fluid as the fluid every other
 * method uses. The wrapped COM references are released by `_ReleaseAll`, which runs on dispose, on
 * finalization and whenever the fluid is reinitialized or the path changes.
 */
using Belnelia.HYSYS;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using BelneLia.AspenCxs.CxsViewModel;
using BelneLia.EquipmentAnalysis.Infrastructure;

namespace BelneLia.EquipmentAnalysis.Properties.AspenHysys
{
    public partial class HysysProperties : PSVSizingEngine.IPPPFluid, IDisposable, IPSVCXSModel
    {
        /// <summary>
        /// A successful `_Initialize` sets only one of the scenario and tank fields, depending on
        /// which type the dispatch object turned out to be.
        /// </summary>
        PSVEmergScenario2 _refScenario;
        PSVStorageTank _refTank;
        PSVFluid _refFluid;

        private string _path;
        /// <summary>
        /// Starts false, so gated property reads return NaN until a flash succeeds.
        /// </summary>
        private bool _lastFlashSucceeded;

        public HysysProperties(string path)
        {
            _Initialize(path);
        }

        private void _Initialize(string path)
        {
            _path = path;

            string pathToUse = path;
            // Removes "Fluid" and the one character before it. For example, "A.Fluid" (7
            // characters) keeps its first 1, leaving "A". `_path` still holds the full string.
            if (pathToUse.EndsWith("Fluid"))
            {
                pathToUse = path.Substring(0, path.Length - 6);
            }

            CxvActionResult dispResult = CxsCaseHelper.MyDataProvider.InvokeAction(
                                                            Path: pathToUse,
                                                            ActionName: "GetDispatch");

            // A scenario is tried before a tank. If the result is neither, the constructor throws
            // and no fluid is set.
            PSVEmergScenario2 scenario = dispResult.Result as PSVEmergScenario2;
            if (scenario != null)
            {
                _refScenario = scenario;
                _refFluid = _refScenario.WorkingFluid;
                return;
            }

            PSVStorageTank tank = dispResult.Result as PSVStorageTank;
            if (tank != null)
            {
                _refTank = tank;
                _refFluid = (PSVFluid)_refTank.WorkingFluid;
                return;
            }

            throw new InvalidOperationException("Internal error: Dispatch object from path could not be converted to a PSVEmergScenario or PSVStorageTank.");
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Releases each wrapped reference that is a COM object, then nulls all three fields and
        /// marks the instance disposed, so a later `Dispose` does nothing more.
        /// </summary>
        void _ReleaseAll()
        {
            if (_refFluid != null)
            {
                if (Marshal.IsComObject(_refFluid)) Marshal.ReleaseComObject(_refFluid);
            }

            if (_refScenario != null)
            {
                if (Marshal.IsComObject(_refScenario)) Marshal.ReleaseComObject(_refScenario);
            }

            if (_refTank != null)
            {
                if (Marshal.IsComObject(_refTank)) Marshal.ReleaseComObject(_refTank);
            }

            _refFluid = null;
            _refScenario = null;
            _refTank = null;
            disposedValue = true;
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposing argument is not used. Explicit disposal and finalization release the
            // same objects.
            if (!disposedValue)
            {
                _ReleaseAll();
            }
        }

        // This code added to correctly implement the disposable pattern.
        ~HysysProperties()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(false);
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
