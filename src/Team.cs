public enum Team
{
    TeamA,
    TeamB
}
