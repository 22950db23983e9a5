// Stand-in for the maker's DraririxKernel Coordinate: a name and a value.
namespace DraririxKernel.Dataspace
{
    public class Coordinate
    {
        public Coordinate(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }
}
