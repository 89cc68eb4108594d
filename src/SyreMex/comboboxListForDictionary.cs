namespace SyreMex
{
    // An item of a combo box bound to a list (DataSource): the text shown and the device's code for it
    public class comboboxListForDictionary
    {
        public string Text { get; set; }
        public int Value { get; set; }
    }
}
