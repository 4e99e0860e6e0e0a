/*
 * Holds the fixed component id used for lookups, licence checks and error messages.
 */
namespace DraneZo.QualeRia
{
    internal class CurrentComponentId
    {
        public static string Id = "B3BF5842-160C-4F90-B3AC-61719C21AE73";
    }
}
