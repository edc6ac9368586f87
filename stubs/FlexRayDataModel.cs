// Stand-in for the FlexRay message-manager host: its FlexRay bus-data model (BusCfg and K-matrix) and a loader
// that reads both from a JSON configuration file.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces;
using torneTec.Bus.Common.BusDataAccessSupporterBase.Interfaces.Common;
using torneTec.Common.Foundation.BasicDataStructureInterfaces;
using torneTec.FlexRayMM.FlexRayDataModel.Interfaces;
using torneTec.FlexRayMM.FlexRayDataModel.Interfaces.Accessor;
using TorneTec.DataAccessInterface;
using TorneTec.Hbc.Data;

namespace torneTec.FlexRayMM.FlexRayDataModel.Interfaces.Accessor
{
    /// <summary>
    /// The accessors of an entity, each named as its property.
    /// </summary>
    public abstract class AccessorSet
    {
        protected static IDataAccessor<T> Attribute<T>([CallerMemberName] string name = null)
        {
            return new DataAccessor<T>(name);
        }

        protected static IRelationAccessor Relation([CallerMemberName] string name = null)
        {
            return new RelationAccessor(name);
        }
    }

    public class ElementData : AccessorSet
    {
        public IDataAccessor<string> Id => Attribute<string>();
        public IDataAccessor<string> ShortName => Attribute<string>();
    }

    public class BusCfgCommunicationControllerData : AccessorSet
    {
        public IDataAccessor<ESupportedCCType?> CCType => Attribute<ESupportedCCType?>();
        public IDataAccessor<uint?> PDelayCompensationA => Attribute<uint?>();
        public IDataAccessor<uint?> PDelayCompensationB => Attribute<uint?>();
        public IDataAccessor<uint?> PClusterDriftDamping => Attribute<uint?>();
        public IDataAccessor<uint?> PMicroPerMacroNom => Attribute<uint?>();
        public IDataAccessor<uint?> PLatestTx => Attribute<uint?>();
        public IDataAccessor<uint?> PMicroPerCycle => Attribute<uint?>();
        public IDataAccessor<double?> PdMicrotick => Attribute<double?>();
        public IDataAccessor<string> PWakeupChannel => Attribute<string>();
        public IDataAccessor<uint?> PWakeupPattern => Attribute<uint?>();
        public IDataAccessor<bool?> PKeySlotUsedForSync => Attribute<bool?>();
        public IDataAccessor<bool?> PKeySlotUsedForStartup => Attribute<bool?>();
        public IDataAccessor<uint?> PKeySlotId => Attribute<uint?>();
        public IDataAccessor<uint?> PMacroInitialOffsetA => Attribute<uint?>();
        public IDataAccessor<uint?> PMacroInitialOffsetB => Attribute<uint?>();
        public IDataAccessor<uint?> PMicroInitialOffsetA => Attribute<uint?>();
        public IDataAccessor<uint?> PMicroInitialOffsetB => Attribute<uint?>();
        public IDataAccessor<uint?> PDecodingCorrection => Attribute<uint?>();
        public IDataAccessor<uint?> POffsetCorrectionOut => Attribute<uint?>();
        public IDataAccessor<uint?> PRateCorrectionOut => Attribute<uint?>();
        public IDataAccessor<uint?> PExternRateCorrection => Attribute<uint?>();
        public IDataAccessor<uint?> PExternOffsetCorrection => Attribute<uint?>();
        public IDataAccessor<uint?> PdListenTimeout => Attribute<uint?>();
        public IDataAccessor<uint?> PdAcceptedStartupRange => Attribute<uint?>();
        public IDataAccessor<uint?> PdMaxDrift => Attribute<uint?>();
        public IDataAccessor<uint?> PPayloadLengthDynMax => Attribute<uint?>();
        public IDataAccessor<uint?> MessageBuffer1DataSize => Attribute<uint?>();
        public IDataAccessor<uint?> MessageBuffer2DataSize => Attribute<uint?>();
        public IDataAccessor<uint?> LastMessageBufferInSegment1 => Attribute<uint?>();
    }

    public class BusCfgCommunicationControllerRelations : AccessorSet
    {
        public IRelationAccessor IsChildOfBusCfgChannel => Relation();
        public IRelationAccessor IsParentOfBusCfgCCBuffer => Relation();
    }

    public class BusCfgCCBufferData : AccessorSet
    {
        public IDataAccessor<uint?> BufferNumber => Attribute<uint?>();
        public IDataAccessor<EBufferDirection?> BufferDirection => Attribute<EBufferDirection?>();
        public IDataAccessor<EBufferTransmissionMode?> BufferTransmissionMode => Attribute<EBufferTransmissionMode?>();
        public IDataAccessor<EBufferingType?> BufferingType => Attribute<EBufferingType?>();
        public IDataAccessor<EFrameContentType?> FrameContents => Attribute<EFrameContentType?>();
        public IDataAccessor<string> Channel => Attribute<string>();
        public IDataAccessor<uint?> SlotId => Attribute<uint?>();
        public IDataAccessor<uint?> PayloadLength => Attribute<uint?>();
        public IDataAccessor<bool?> BufferInterruptEnable => Attribute<bool?>();
        public IDataAccessor<bool?> CycleFilteringEnable => Attribute<bool?>();
        public IDataAccessor<uint?> CycleCountValue => Attribute<uint?>();
        public IDataAccessor<uint?> CycleCountMask => Attribute<uint?>();
    }

    public class BusCfgCCBufferRelations : AccessorSet
    {
        public IRelationAccessor IsParentOfBusCfgFrame => Relation();
    }

    public class BusCfgChannelData : AccessorSet
    {
        public IDataAccessor<char?> FlexRayChannelName => Attribute<char?>();
    }

    public class BusCfgChannelRelations : AccessorSet
    {
        public IRelationAccessor IsChildOfBusCfgCluster => Relation();
    }

    public class BusCfgClusterData : AccessorSet
    {
        public IDataAccessor<double?> Speed => Attribute<double?>();
        public IDataAccessor<double?> GdBit => Attribute<double?>();
        public IDataAccessor<double?> GdCycle => Attribute<double?>();
        public IDataAccessor<uint?> StaticPartLength => Attribute<uint?>();
        public IDataAccessor<uint?> GColdStartAttempts => Attribute<uint?>();
        public IDataAccessor<uint?> GListenNoise => Attribute<uint?>();
        public IDataAccessor<uint?> GMacroPerCycle => Attribute<uint?>();
        public IDataAccessor<uint?> GMaxPayloadLengthDynamic => Attribute<uint?>();
        public IDataAccessor<uint?> GMaxWithoutClockCorrectionFatal => Attribute<uint?>();
        public IDataAccessor<uint?> GMaxWithoutClockCorrectionPassive => Attribute<uint?>();
        public IDataAccessor<uint?> GNetworkManagementVectorLength => Attribute<uint?>();
        public IDataAccessor<uint?> GNumberOfMinislots => Attribute<uint?>();
        public IDataAccessor<uint?> GNumberOfStaticSlots => Attribute<uint?>();
        public IDataAccessor<uint?> GOffsetCorrectionStart => Attribute<uint?>();
        public IDataAccessor<uint?> GPayloadLengthStatic => Attribute<uint?>();
        public IDataAccessor<uint?> GSyncNodeMax => Attribute<uint?>();
        public IDataAccessor<uint?> GdActionPointOffset => Attribute<uint?>();
        public IDataAccessor<uint?> GdCASRxLowMax => Attribute<uint?>();
        public IDataAccessor<uint?> GdDynamicSlotIdlePhase => Attribute<uint?>();
        public IDataAccessor<uint?> GdMinislot => Attribute<uint?>();
        public IDataAccessor<uint?> GdMinislotActionPointOffset => Attribute<uint?>();
        public IDataAccessor<uint?> GdNIT => Attribute<uint?>();
        public IDataAccessor<uint?> GdStaticSlot => Attribute<uint?>();
        public IDataAccessor<uint?> GdSymbolWindow => Attribute<uint?>();
        public IDataAccessor<uint?> GdTSSTransmitter => Attribute<uint?>();
        public IDataAccessor<uint?> GdWakeupSymbolRxIdle => Attribute<uint?>();
        public IDataAccessor<uint?> GdWakeupSymbolRxLow => Attribute<uint?>();
        public IDataAccessor<uint?> GdWakeupSymbolRxWindow => Attribute<uint?>();
        public IDataAccessor<uint?> GdWakeupSymbolTxIdle => Attribute<uint?>();
        public IDataAccessor<uint?> GdWakeupSymbolTxLow => Attribute<uint?>();
    }

    public class BusCfgFrameData : AccessorSet
    {
        public IDataAccessor<bool?> IsHWDisableable => Attribute<bool?>();
        public IDataAccessor<bool?> IsTXPayloadLengthManipulable => Attribute<bool?>();
    }

    public class BusCfgECUData : AccessorSet
    {
        public IDataAccessor<ESupportedBoardType?> BoardType => Attribute<ESupportedBoardType?>();
    }

    public class BusCfgProjectSettingsData : AccessorSet
    {
        public IDataAccessor<string> ConfigId => Attribute<string>();
    }

    /// <summary>
    /// Relations of an entity that has none the generator follows.
    /// </summary>
    public class NoRelations : AccessorSet
    {
    }
}

namespace torneTec.Bus.Common.BusDataAccessSupporter.Interfaces.FlexRayDataModel
{
    /// <summary>
    /// An entity with the accessors of its attributes and relations.
    /// </summary>
    public interface IEntity<TData, TRelations> : IEntity
    {
        TData Data { get; }
        TRelations Relations { get; }
    }

    public interface IBusCfgCommunicationController : IEntity<BusCfgCommunicationControllerData, BusCfgCommunicationControllerRelations> { }
    public interface IBusCfgCCBuffer : IEntity<BusCfgCCBufferData, BusCfgCCBufferRelations> { }
    public interface IBusCfgChannel : IEntity<BusCfgChannelData, BusCfgChannelRelations> { }
    public interface IBusCfgCluster : IEntity<BusCfgClusterData, NoRelations> { }
    public interface IBusCfgFrame : IEntity<BusCfgFrameData, NoRelations> { }
    public interface IBusCfgECU : IEntity<BusCfgECUData, NoRelations> { }
    public interface IBusCfgProjectSettings : IEntity<BusCfgProjectSettingsData, NoRelations> { }

    public interface IBusCfgAbstractPort : IEntity { }
    public interface IBusCfgOutPort : IEntity { }
    public interface IBusCfgInPort : IEntity { }
    public interface IBusCfgAbstractTask : IEntity { }
    public interface IBusCfgGroundStateTask : IEntity { }
    public interface IBusCfgCommunicationTask : IEntity { }
    public interface IBusCfgApplicationTask : IEntity { }
    public interface IBusCfgECUMembership : IEntity { }
    public interface IBusCfgSignal : IEntity { }
    public interface IBusCfgSignalInstance : IEntity { }
    public interface IBusCfgLPDU : IEntity { }
    public interface IBusCfgRoot : IEntity { }

    public interface IKMatrixRoot : IEntity { }
    public interface IKMatrixCluster : IEntity { }
    public interface IKMatrixChannel : IEntity { }
    public interface IKMatrixECU : IEntity { }
    public interface IKMatrixFrame : IEntity { }
    public interface IKMatrixSubFrame : IEntity { }
    public interface IKMatrixFrameMultiplexer : IEntity { }
    public interface IKMatrixAbsolutelyScheduledTiming : IEntity { }
    public interface IKMatrixAbstractPort : IEntity { }
    public interface IKMatrixOutPort : IEntity { }
    public interface IKMatrixSignal : IEntity { }
    public interface IKMatrixSignalInstance : IEntity { }
    public interface IKMatrixCoding : IEntity { }
    public interface IKMatrixLPDU : IEntity { }

    public interface IBusCfgData
    {
        BusCfgEntities Entities { get; }
    }

    public interface IKMatrixData
    {
        KMatrixEntities Entities { get; }
    }

    internal class Entity<TData, TRelations> : IEntity<TData, TRelations> where TData : new() where TRelations : new()
    {
        public IEnumerable<IObjectBase> TopNodes { get; set; }
        public TData Data { get; } = new TData();
        public TRelations Relations { get; } = new TRelations();
    }

    internal class BusCfgCommunicationController : Entity<BusCfgCommunicationControllerData, BusCfgCommunicationControllerRelations>, IBusCfgCommunicationController { }
    internal class BusCfgCCBuffer : Entity<BusCfgCCBufferData, BusCfgCCBufferRelations>, IBusCfgCCBuffer { }
    internal class BusCfgChannel : Entity<BusCfgChannelData, BusCfgChannelRelations>, IBusCfgChannel { }
    internal class BusCfgCluster : Entity<BusCfgClusterData, NoRelations>, IBusCfgCluster { }
    internal class BusCfgFrame : Entity<BusCfgFrameData, NoRelations>, IBusCfgFrame { }
    internal class BusCfgECU : Entity<BusCfgECUData, NoRelations>, IBusCfgECU { }
    internal class BusCfgProjectSettings : Entity<BusCfgProjectSettingsData, NoRelations>, IBusCfgProjectSettings { }

    /// <summary>
    /// An entity of which the generator only reads the objects, or stores nothing but the entity.
    /// </summary>
    internal class NodeEntity : IBusCfgAbstractPort, IBusCfgOutPort, IBusCfgInPort, IBusCfgAbstractTask, IBusCfgGroundStateTask,
        IBusCfgCommunicationTask, IBusCfgApplicationTask, IBusCfgECUMembership, IBusCfgSignal, IBusCfgSignalInstance, IBusCfgLPDU,
        IBusCfgRoot, IKMatrixRoot, IKMatrixCluster, IKMatrixChannel, IKMatrixECU, IKMatrixFrame, IKMatrixSubFrame,
        IKMatrixFrameMultiplexer, IKMatrixAbsolutelyScheduledTiming, IKMatrixAbstractPort, IKMatrixOutPort, IKMatrixSignal,
        IKMatrixSignalInstance, IKMatrixCoding, IKMatrixLPDU
    {
        public IEnumerable<IObjectBase> TopNodes { get; set; }
    }

    /// <summary>
    /// The entities of one part of the bus data, each holding the objects listed under its name.
    /// </summary>
    public abstract class EntitySet
    {
        private readonly IDictionary<string, IList<IObjectBase>> m_Nodes;

        protected EntitySet(IDictionary<string, IList<IObjectBase>> nodes)
        {
            m_Nodes = nodes;
        }

        public IEntity<ElementData, NoRelations> Element => new Entity<ElementData, NoRelations>();

        private protected IList<IObjectBase> Nodes([CallerMemberName] string entity = null)
        {
            IList<IObjectBase> nodes;
            return m_Nodes.TryGetValue(entity, out nodes) ? nodes : null;
        }

        private protected NodeEntity NodesOnly([CallerMemberName] string entity = null)
        {
            return new NodeEntity { TopNodes = Nodes(entity) };
        }
    }

    public class BusCfgEntities : EntitySet
    {
        internal BusCfgEntities(IDictionary<string, IList<IObjectBase>> nodes) : base(nodes) { }

        public IBusCfgCommunicationController CommunicationController => new BusCfgCommunicationController { TopNodes = Nodes() };
        public IBusCfgCCBuffer CCBuffer => new BusCfgCCBuffer { TopNodes = Nodes() };
        public IBusCfgChannel Channel => new BusCfgChannel { TopNodes = Nodes() };
        public IBusCfgCluster Cluster => new BusCfgCluster { TopNodes = Nodes() };
        public IBusCfgFrame Frame => new BusCfgFrame { TopNodes = Nodes() };
        public IBusCfgECU ECU => new BusCfgECU { TopNodes = Nodes() };
        public IBusCfgProjectSettings ProjectSettings => new BusCfgProjectSettings { TopNodes = Nodes() };
        public IBusCfgAbstractPort AbstractPort => NodesOnly();
        public IBusCfgOutPort OutPort => NodesOnly();
        public IBusCfgInPort InPort => NodesOnly();
        public IBusCfgAbstractTask AbstractTask => NodesOnly();
        public IBusCfgGroundStateTask GroundStateTask => NodesOnly();
        public IBusCfgCommunicationTask CommunicationTask => NodesOnly();
        public IBusCfgApplicationTask ApplicationTask => NodesOnly();
        public IBusCfgECUMembership ECUMembership => NodesOnly();
        public IBusCfgSignal Signal => NodesOnly();
        public IBusCfgSignalInstance SignalInstance => NodesOnly();
        public IBusCfgLPDU LPDU => NodesOnly();
        public IBusCfgRoot Root => NodesOnly();
    }

    public class KMatrixEntities : EntitySet
    {
        internal KMatrixEntities(IDictionary<string, IList<IObjectBase>> nodes) : base(nodes) { }

        public IKMatrixRoot Root => NodesOnly();
        public IKMatrixCluster Cluster => NodesOnly();
        public IKMatrixChannel Channel => NodesOnly();
        public IKMatrixECU ECU => NodesOnly();
        public IKMatrixFrame Frame => NodesOnly();
        public IKMatrixSubFrame SubFrame => NodesOnly();
        public IKMatrixFrameMultiplexer FrameMultiplexer => NodesOnly();
        public IKMatrixAbsolutelyScheduledTiming AbsolutelyScheduledTiming => NodesOnly();
        public IKMatrixAbstractPort AbstractPort => NodesOnly();
        public IKMatrixOutPort OutPort => NodesOnly();
        public IKMatrixSignal Signal => NodesOnly();
        public IKMatrixSignalInstance SignalInstance => NodesOnly();
        public IKMatrixCoding Coding => NodesOnly();
        public IKMatrixLPDU LPDU => NodesOnly();
    }

    /// <summary>
    /// A bus configuration and its K-matrix, read from a JSON file of the form
    /// <c>{"BusCfg": {entity: [object, ...], ...}, "KMatrix": {...}}</c>. An object is
    /// <c>{"Id": "...", attribute: value, ..., relation: ["id", ...]}</c>.
    /// </summary>
    public class BusDataConfiguration : IBusCfgData, IKMatrixData
    {
        private BusCfgEntities m_BusCfgEntities;
        private KMatrixEntities m_KMatrixEntities;

        public IBusCfgData BusCfg => this;
        public IKMatrixData KMatrix => this;

        BusCfgEntities IBusCfgData.Entities => m_BusCfgEntities;
        KMatrixEntities IKMatrixData.Entities => m_KMatrixEntities;

        public static BusDataConfiguration Load(string path)
        {
            return Parse(File.ReadAllText(path));
        }

        public static BusDataConfiguration Parse(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                JsonElement root = document.RootElement;
                return new BusDataConfiguration
                {
                    m_BusCfgEntities = new BusCfgEntities(ReadObjects(root.GetProperty("BusCfg"), typeof(BusCfgEntities))),
                    m_KMatrixEntities = new KMatrixEntities(ReadObjects(root.GetProperty("KMatrix"), typeof(KMatrixEntities)))
                };
            }
        }

        private static IDictionary<string, IList<IObjectBase>> ReadObjects(JsonElement part, Type entitySet)
        {
            IDictionary<string, IList<IObjectBase>> nodes = new Dictionary<string, IList<IObjectBase>>();
            IDictionary<string, ObjectBase> objectsById = new Dictionary<string, ObjectBase>();
            IList<Tuple<ObjectBase, string, string[]>> relations = new List<Tuple<ObjectBase, string, string[]>>();

            foreach (JsonProperty entity in part.EnumerateObject())
            {
                if (entitySet.GetProperty(entity.Name) == null)
                {
                    throw new InvalidDataException("Unknown entity '" + entity.Name + "'.");
                }
                IList<IObjectBase> objects = new List<IObjectBase>();
                foreach (JsonElement item in entity.Value.EnumerateArray())
                {
                    ObjectBase obj = new ObjectBase();
                    foreach (JsonProperty property in item.EnumerateObject())
                    {
                        if (property.Value.ValueKind == JsonValueKind.Array)
                        {
                            relations.Add(Tuple.Create(obj, property.Name, property.Value.EnumerateArray().Select(id => id.GetString()).ToArray()));
                        }
                        else
                        {
                            obj.Attributes[property.Name] = ReadValue(property.Value);
                        }
                    }
                    objectsById.Add(item.GetProperty("Id").GetString(), obj);
                    objects.Add(obj);
                }
                nodes.Add(entity.Name, objects);
            }

            foreach (Tuple<ObjectBase, string, string[]> relation in relations)
            {
                relation.Item1.Relations[relation.Item2] = relation.Item3.Select(id =>
                {
                    ObjectBase child;
                    if (!objectsById.TryGetValue(id, out child))
                    {
                        throw new InvalidDataException("Relation '" + relation.Item2 + "' names the unknown object '" + id + "'.");
                    }
                    return (IObjectBase)child;
                }).ToList();
            }
            return nodes;
        }

        private static object ReadValue(JsonElement value)
        {
            switch (value.ValueKind)
            {
                case JsonValueKind.String:
                    return value.GetString();
                case JsonValueKind.Number:
                    return value.GetDouble();
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return value.GetBoolean();
                default:
                    return null;
            }
        }
    }
}
