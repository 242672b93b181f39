namespace LightSwitchApplication
{
    public partial class AllSeatings
    {
    }
}
