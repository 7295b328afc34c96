// Stand-in for the app store's billing service. It answers unpaid: only a test's own call sets it paid.
namespace Billing
{
    public static class Store
    {
        /// <summary>Set by a test only; the store answers unpaid otherwise.</summary>
        public static bool paid;

        /// <summary>Asks for a product; true only when it is paid for.</summary>
        public static bool Buy(string productId) => paid;
    }
}
