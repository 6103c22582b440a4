// Stand-in for Unity's editor namespace (UnityEditor): the sprite packer names it and calls none
// of it. An empty namespace serves because it is compiled into the same assembly.
namespace UnityEditor
{
}
