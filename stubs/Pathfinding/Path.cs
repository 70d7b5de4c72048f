// Stand-in for the A* Pathfinding Project's Path (named only as a callback parameter type).
namespace Pathfinding
{
    public class Path
    {
    }
}
