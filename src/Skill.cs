public enum Skill
{
    None,
    Ninja,
    Clon,
    Faster
}
