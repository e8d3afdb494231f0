/*
 * Event visibility states; starting at one leaves zero, the default, without a name.
 */
namespace GooglePlayGames.BasicApi.Events
{
    public enum EventVisibility
    {
        Hidden = 1,
        Revealed = 2
    }
}
