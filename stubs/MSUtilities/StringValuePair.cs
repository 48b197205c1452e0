// Stand-in for the maker's utility library: a list item that shows a text and carries a value.
namespace MSUtilities
{
    public class StringValuePair
    {
        private readonly string _text;
        private readonly object _value;

        public StringValuePair(string text, object value)
        {
            _text = text;
            _value = value;
        }

        public object Value
        {
            get { return _value; }
        }

        public override string ToString()
        {
            return _text;
        }
    }
}
