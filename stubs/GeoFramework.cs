// Stands in for the GeoFramework GPS libraries (GeoFramework, GeoFramework.PocketPC, GeoFramework.Gps,
// GeoFramework.Gps.PocketPC): the project names these namespaces only in using lines, so only the namespaces are here.
namespace GeoFramework.PocketPC
{
	internal class Namespace { }
}

namespace GeoFramework.Gps.PocketPC
{
	internal class Namespace { }
}
