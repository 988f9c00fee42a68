// Stand-in for the Z.ExtensionMethods namespace, which no registry here serves and whose methods nothing calls.
namespace Z.ExtensionMethods
{
}
