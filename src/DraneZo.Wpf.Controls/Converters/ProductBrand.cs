/*
 * Lists the product brand categories, with None as the default value.
 */
namespace DraneZo.Wpf.Controls.Converters
{
    public enum ProductBrand
    {
        None,
        ModelingAndDesign,
        DraftingAndDocumentation,
        DesignDataAndExchange,
        Platforms
    }
}
