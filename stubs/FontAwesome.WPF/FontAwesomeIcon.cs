// Stand-in for FontAwesome.WPF's icon names (package not served here): the two that YouBit shows.
namespace FontAwesome.WPF
{
    public enum FontAwesomeIcon
    {
        Link,
        Unlink
    }
}
