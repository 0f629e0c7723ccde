/// <summary>
/// How an item is used; None, value 0, is what unset fields hold.
/// </summary>
public enum ItemUsingType {
    None, Eat, Poot
}
