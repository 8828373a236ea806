// Stand-in for the namespace of the outside P31 plugin, which NPUtility names and does not use.
namespace P31 {
}
