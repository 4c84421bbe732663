/*
 * Contract each game state implements: per-frame logic and immediate-mode GUI drawing.
 */
namespace Assets.Scripts.Interfaces
{
    public interface IStateBase
    {
        void StateUpdate();
        void ShowIt();
    }
}
