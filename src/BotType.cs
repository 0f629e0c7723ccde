/// <summary>
/// Kinds of bot; Terrestrial, value 0, is the default.
/// </summary>
public enum BotType {
    Terrestrial, Fish, Bird
}
