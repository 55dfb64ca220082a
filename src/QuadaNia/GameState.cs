/*
 * The controller's phases; GameBase.UpdateBase runs no update during Pause.
 */
namespace QuadaNia
{
    public enum GameState
    {
        Loading,
        Ready,
        Game,
        End,
        Pause
    }
}
