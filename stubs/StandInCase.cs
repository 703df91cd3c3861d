// Stand-in for the process simulator, a host program that can't be had here: a case that hands out
// its nodes by path, and the emergency scenario and storage tank nodes that hold a working fluid.
using BelneLia.AspenCxs.CxsViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SimulatorStandIn
{
    public class StandInCase : ICxsDataProvider
    {
        public Dictionary<string, object> Nodes { get; } = new Dictionary<string, object>();

        /// <summary>
        /// "GetDispatch" gives the node at Path as the COM interface of its class's name, or null.
        /// </summary>
        public CxvActionResult InvokeAction(string Path, string ActionName)
        {
            object node = ActionName == "GetDispatch" ? Nodes.GetValueOrDefault(Path) : null;
            return new CxvActionResult { Result = LateBound.Wrap(node) };
        }
    }

    public class PSVEmergScenario2
    {
        public string name { get; set; }
        public PSVFluid WorkingFluid { get; set; }
    }

    public class PSVStorageTank
    {
        public string name { get; set; }
        public PSVFluid WorkingFluid { get; set; }
    }

    /// <summary>
    /// The interop interfaces are embedded types that no other assembly can implement, so a node
    /// is handed out the way COM reaches it: each call goes to the node's member of the same name.
    /// </summary>
    public class LateBound : DispatchProxy
    {
        object _node;

        public static object Wrap(object node)
        {
            if (node == null) return null;
            Type type = typeof(CxsCaseHelper).Assembly.GetType("Belnelia.HYSYS." + node.GetType().Name);
            var proxy = (LateBound)Create(type, typeof(LateBound));
            proxy._node = node;
            return proxy;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            object result = _node.GetType().GetMethod(targetMethod.Name).Invoke(_node, args);
            return result?.GetType().Assembly == typeof(LateBound).Assembly ? Wrap(result) : result;
        }
    }
}
