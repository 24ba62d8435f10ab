namespace YouBit.Utility
{
    /// <summary>
    /// The signed-in user, as the sign-in service answers it.
    /// </summary>
    public class UserClass
    {
        public string Username { get; set; }
    }
}
