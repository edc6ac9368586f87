/*
 * Gathers the entity interfaces of a bus configuration data set and a K-matrix data set into
 * properties, so other code can reach every entity set through one object. The constructor hands
 * both inputs to InitializeProperties, which is the only place the properties are assigned. Their
 * setters are private, so the values stay fixed after construction. Most properties copy an entity
 * reference as is, while the K-matrix root and cluster nodes are resolved at construction from
 * their top nodes.
 */
using TorneTec.Hbc.Data;
using System.Linq;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces.FlexRayDataModel;
using torneTec.Bus.Common.BusDataAccessSupporterBase.Interfaces.Common;

namespace torneTec.FlexRayMM.CHICodeGenerator
{
    class BDASAccessors
    {
        public BDASAccessors(IBusCfgData busCfgData,
                             IKMatrixData kMatrixData)
        {
            // Both arguments are used at once, so a null argument fails here with a
            // NullReferenceException rather than later when a property is read.
            InitializeProperties(busCfgData, kMatrixData);
        }

        private void InitializeProperties(IBusCfgData busCfgData, IKMatrixData kMatrixData)
        {
            BusCfgDataIfc = busCfgData;
            BusCfgDataCcIfc = busCfgData.Entities.CommunicationController;
            // The same ECU entity is stored again in BusCfgEcuIfc, so both properties return one
            // reference.
            BusCfgDatadSPACENodeIfc = busCfgData.Entities.ECU;
            BusCfgDataPrjSettingsIfc = busCfgData.Entities.ProjectSettings;
            BusCfgCcBufferIfc = busCfgData.Entities.CCBuffer;
            BusCfgFrameIfc = busCfgData.Entities.Frame;
            BusCfgAbstractPortIfc = busCfgData.Entities.AbstractPort;
            BusCfgOutPortIfc = busCfgData.Entities.OutPort;
            BusCfgInPortIfc = busCfgData.Entities.InPort;
            BusCfgEcuIfc = busCfgData.Entities.ECU;
            BusCfgClusterIfc = busCfgData.Entities.Cluster;
            BusCfgGroundStateTaskIfc = busCfgData.Entities.GroundStateTask;
            BusCfgCommunicationTaskIfc = busCfgData.Entities.CommunicationTask;
            BusCfgApplicationTaskIfc = busCfgData.Entities.ApplicationTask;
            // Id and ShortName come from the Element entity's data rather than from one of the
            // specific entity interfaces.
            BusCfgIdAccessor = busCfgData.Entities.Element.Data.Id;
            BusCfgShortNameAccessor = busCfgData.Entities.Element.Data.ShortName;
            BusCfgAbstractTaskIfc = busCfgData.Entities.AbstractTask;
            BusCfgChannelIfc = busCfgData.Entities.Channel;
            BusCfgECUMembershipIfc = busCfgData.Entities.ECUMembership;
            BusCfgSignalInstanceIfc = busCfgData.Entities.SignalInstance;
            BusCfgSignalIfc = busCfgData.Entities.Signal;
            BusCfgLPDUIfc = busCfgData.Entities.LPDU;
            BusCfgRootIfc = busCfgData.Entities.Root;

            // The K-matrix data object is kept as well as its entity interfaces, so callers can
            // still reach entities that are not copied into a property.
            KMatrixDataIfc = kMatrixData;
            KMatrixRootIfc = kMatrixData.Entities.Root;
            // First throws InvalidOperationException when the root has no top nodes, so
            // construction needs at least one root node. If there are several, only the first in
            // TopNodes order is kept; for example, with two root nodes the earlier one is stored.
            KMatrixRootData = KMatrixRootIfc.TopNodes.First();
            KMatrixClusterIfc = kMatrixData.Entities.Cluster;
            // The same rule applies as for the root: there must be at least one cluster top node,
            // and only the first is kept, so data with several clusters is reduced to one.
            KMatrixClusterData = KMatrixClusterIfc.TopNodes.First();
            KMatrixFrameIfc = kMatrixData.Entities.Frame;
            KMatrixAbstractPortIfc = kMatrixData.Entities.AbstractPort;
            KMatrixChannelIfc = kMatrixData.Entities.Channel;
            KMatrixFrameMultiplexerIfc = kMatrixData.Entities.FrameMultiplexer;
            KMatrixAbsolutelyScheduledTimingIfc = kMatrixData.Entities.AbsolutelyScheduledTiming;
            KMatrixSubFrameIfc = kMatrixData.Entities.SubFrame;
            KMatrixOutPortIfc = kMatrixData.Entities.OutPort;
            KMatrixSignalIfc = kMatrixData.Entities.Signal;
            KMatrixSignalInstanceIfc = kMatrixData.Entities.SignalInstance;
            KMatrixCodingIfc = kMatrixData.Entities.Coding;
            // Unlike the bus configuration side, no Id accessor is taken from the K-matrix, only
            // ShortName.
            KMatrixShortNameAccessor = kMatrixData.Entities.Element.Data.ShortName;
            KMatrixECUIfc = kMatrixData.Entities.ECU;
            KMatrixLPDUIfc = kMatrixData.Entities.LPDU;
        }

        internal IBusCfgChannel BusCfgChannelIfc { get; private set; }
        internal IBusCfgAbstractTask BusCfgAbstractTaskIfc { get; private set; }
        internal IBusCfgCommunicationTask BusCfgCommunicationTaskIfc { get; private set; }
        internal IBusCfgApplicationTask BusCfgApplicationTaskIfc { get; private set; }
        internal IBusCfgGroundStateTask BusCfgGroundStateTaskIfc { get; private set; }
        internal IBusCfgCluster BusCfgClusterIfc { get; private set; }
        internal IBusCfgECUMembership BusCfgECUMembershipIfc { get; private set; }
        internal IBusCfgRoot BusCfgRootIfc { get; private set; }
        internal IBusCfgData BusCfgDataIfc { get; private set; }
        internal IBusCfgECU BusCfgEcuIfc { get; private set; }
        internal IBusCfgCommunicationController BusCfgDataCcIfc { get; private set; }
        internal IBusCfgECU BusCfgDatadSPACENodeIfc { get; private set; }
        internal IBusCfgProjectSettings BusCfgDataPrjSettingsIfc { get; private set; }
        internal IBusCfgCCBuffer BusCfgCcBufferIfc { get; private set; }
        internal IBusCfgFrame BusCfgFrameIfc { get; private set; }
        internal IBusCfgAbstractPort BusCfgAbstractPortIfc { get; private set; }
        internal IBusCfgOutPort BusCfgOutPortIfc { get; private set; }
        internal IBusCfgInPort BusCfgInPortIfc { get; private set; }
        internal IBusCfgSignalInstance BusCfgSignalInstanceIfc { get; private set; }
        internal IBusCfgSignal BusCfgSignalIfc { get; private set; }
        internal IDataAccessor<string> BusCfgIdAccessor { get; private set; }
        internal IDataAccessor<string> BusCfgShortNameAccessor { get; private set; }
        internal IBusCfgLPDU BusCfgLPDUIfc { get; private set; }

        internal IKMatrixAbsolutelyScheduledTiming KMatrixAbsolutelyScheduledTimingIfc { get; private set; }
        internal IKMatrixData KMatrixDataIfc { get; private set; }
        internal IKMatrixSubFrame KMatrixSubFrameIfc { get; private set; }
        internal IKMatrixSignal KMatrixSignalIfc { get; private set; }
        internal IKMatrixRoot KMatrixRootIfc { get; private set; }
        /// <summary>
        /// Holds the node object itself, not an entity interface, captured once at construction.
        /// Later changes to TopNodes are not reflected.
        /// </summary>
        internal IObjectBase KMatrixRootData { get; private set; }
        internal IKMatrixCluster KMatrixClusterIfc { get; private set; }
        internal IObjectBase KMatrixClusterData { get; private set; }
        internal IKMatrixFrame KMatrixFrameIfc { get; private set; }
        internal IKMatrixAbstractPort KMatrixAbstractPortIfc { get; private set; }
        internal IKMatrixOutPort KMatrixOutPortIfc { get; private set; }
        internal IKMatrixChannel KMatrixChannelIfc { get; private set; }
        internal IKMatrixFrameMultiplexer KMatrixFrameMultiplexerIfc { get; private set; }
        internal IKMatrixSignalInstance KMatrixSignalInstanceIfc { get; private set; }
        internal IKMatrixCoding KMatrixCodingIfc { get; private set; }
        internal IDataAccessor<string> KMatrixShortNameAccessor { get; private set; }
        internal IKMatrixECU KMatrixECUIfc { get; private set; }
        internal IKMatrixLPDU KMatrixLPDUIfc { get; private set; }
    }
}
