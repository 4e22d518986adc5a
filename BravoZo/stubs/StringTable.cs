// Stand-in for the product's hidden string table: the real table is not part of this source and is
// not decoded here. Decode(n) gives the placeholder "S" + n, nothing more.
namespace StringResources
{
    internal static class StringTable
    {
        public static string Decode(int n)
        {
            return "S" + n;
        }
    }
}
