// Stand-in for the UGUIParticle package: src/ names the namespace and uses nothing in it. A
// namespace must hold a type to be named, so it holds this empty one.
namespace UGUIParticle
{
    class NamespaceMarker
    {
    }
}
