// Stand-in for the maker's DraririxKernel DataPoint: coordinates kept by name, carried in WCF messages.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DraririxKernel.Dataspace
{
    [DataContract]
    [KnownType(typeof(List<object>))]
    [KnownType(typeof(Guid[]))]
    public class DataPoint
    {
        [DataMember]
        private Dictionary<string, object> coordinates = new Dictionary<string, object>();

        public DataPoint(IEnumerable<Coordinate> coordinates)
        {
            foreach (Coordinate coordinate in coordinates)
            {
                this[coordinate.Name] = coordinate.Value;
            }
        }

        public object this[string name]
        {
            get
            {
                object value;
                return coordinates.TryGetValue(name, out value) ? value : null;
            }
            set
            {
                coordinates[name] = value;
            }
        }
    }
}
