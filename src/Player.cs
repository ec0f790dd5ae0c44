/// <summary>
/// The player; GameManager holds one but nothing reads it yet.
/// </summary>
public class Player {
}
