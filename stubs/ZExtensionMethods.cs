// Stand-in for Z.ExtensionMethods, which no registry here serves; nothing calls it.
namespace Z.ExtensionMethods
{
}
