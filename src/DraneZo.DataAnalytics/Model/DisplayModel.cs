namespace DraneZo.Common.Model
{
    /// <summary>
    /// An item shown by its name, as in a combo box.
    /// </summary>
    public class DisplayModel
    {
        public string Name { get; set; }
    }
}
