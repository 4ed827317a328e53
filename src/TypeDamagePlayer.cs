public enum TypeDamagePlayer
{
    Normal
}
