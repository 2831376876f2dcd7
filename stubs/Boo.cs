// Stand-in for the Boo runtime's RuntimeServices, which NuGet does not serve: only the addition
// that the compiled Boo scripts call, which joins its two sides as text.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(object lhs, string rhs)
        {
            return lhs + rhs;
        }
    }
}
