// Stand-in for the FlexRay message-manager host: its bus-data objects and the accessors that read them.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using torneTec.Bus.Common.BusDataAccessSupporterBase.Interfaces.Common;
using torneTec.Common.Foundation.BasicDataStructureInterfaces;
using TorneTec.Hbc.Data;

namespace TorneTec.Hbc.Data
{
    /// <summary>
    /// An object of the bus data.
    /// </summary>
    public interface IObjectBase
    {
    }

    /// <summary>
    /// A bus-data object holding attribute values and named relations.
    /// </summary>
    internal class ObjectBase : IObjectBase
    {
        public IDictionary<string, object> Attributes { get; } = new Dictionary<string, object>();

        public IDictionary<string, IList<IObjectBase>> Relations { get; } = new Dictionary<string, IList<IObjectBase>>();
    }
}

namespace torneTec.Bus.Common.BusDataAccessSupporterBase.Interfaces.Common
{
    /// <summary>
    /// Reads one attribute of bus-data objects.
    /// </summary>
    public interface IDataAccessor<T>
    {
        T GetValue(IObjectBase obj);
    }
}

namespace torneTec.Common.Foundation.BasicDataStructureInterfaces
{
    /// <summary>
    /// Follows one relation of bus-data objects.
    /// </summary>
    public interface IRelationAccessor
    {
        IEnumerable<IObjectBase> Children(IObjectBase obj);
    }
}

namespace torneTec.Bus.Common.BusDataAccessSupporter.Interfaces
{
    /// <summary>
    /// An entity of the bus data: its objects, or null where the data holds none.
    /// </summary>
    public interface IEntity
    {
        IEnumerable<IObjectBase> TopNodes { get; }
    }
}

namespace TorneTec.DataAccessInterface
{
    /// <summary>
    /// Reads the attribute of the accessor's name, converted to <typeparamref name="T"/>; default where it is not set.
    /// </summary>
    public class DataAccessor<T> : IDataAccessor<T>
    {
        private readonly string m_Name;

        public DataAccessor(string name)
        {
            m_Name = name;
        }

        public T GetValue(IObjectBase obj)
        {
            object value;
            if (!((ObjectBase)obj).Attributes.TryGetValue(m_Name, out value) || value == null)
            {
                return default(T);
            }
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type.IsEnum)
            {
                return (T)(value is string ? Enum.Parse(type, (string)value) : Enum.ToObject(type, Convert.ToInt64(value)));
            }
            if (type == typeof(char))
            {
                return (T)(object)Convert.ToString(value, CultureInfo.InvariantCulture)[0];
            }
            return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Returns the objects that the relation of the accessor's name lists, in their order; none where it is not set.
    /// </summary>
    public class RelationAccessor : IRelationAccessor
    {
        private readonly string m_Name;

        public RelationAccessor(string name)
        {
            m_Name = name;
        }

        public IEnumerable<IObjectBase> Children(IObjectBase obj)
        {
            IList<IObjectBase> children;
            return ((ObjectBase)obj).Relations.TryGetValue(m_Name, out children) ? children : Enumerable.Empty<IObjectBase>();
        }
    }
}
