// Stand-in for Boo's runtime, which NuGet doesn't serve: KeyboardInput names this namespace and uses nothing in it.
namespace Boo.Lang.Runtime
{
}
