using UnityEngine;

namespace QuadaNia
{
    /// <summary>
    /// Base of the game controller: the state it is in and the steps between states.
    /// </summary>
    public abstract class GameBase : MonoBehaviour
    {
        public static GameState CurrentState;

        public abstract void Initialize();
        protected abstract void initPreComponents();
        protected abstract void initComponents();
        protected abstract void initLateComponents();
        public abstract void Reload();
        public abstract void StartGame();
        public abstract void GameOver();

        /// <summary>
        /// Runs the update of the current state.
        /// </summary>
        protected void UpdateBase()
        {
            switch (CurrentState)
            {
                case GameState.Loading: loadingUpdate(); break;
                case GameState.Ready: readyUpdate(); break;
                case GameState.Game: gameUpdate(); break;
                case GameState.End: endUpdate(); break;
            }
        }

        protected abstract void loadingUpdate();
        protected abstract void readyUpdate();
        protected abstract void gameUpdate();
        protected abstract void endUpdate();
        protected abstract void setLoading();
        protected abstract void setReadyState();
        protected abstract void setGameState();
        protected abstract void setEndState();
    }
}
