namespace MeldaNo
{
    /// <summary>
    /// Pairs an extra mail header name with its value; a header built from the name alone leaves
    /// Value null.
    /// </summary>
    public class CustomHeader
    {
        // Custom header name
        public string Name { get; set; }
		
		// Custom header value
        public string Value { get; set; }

        // Constructor
        public CustomHeader(string n)
        {
            // Value stays null here, so callers must handle a header that has no value.
            Name = n;
        }

        // Overload constructor
        public CustomHeader(string n, string v)
        {
            Name = n;
            Value = v;
        }
    }
}
