// Stand-in for UnityEngine.Animator: keeps the state last played; it animates nothing.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public string State;

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            State = stateName;
        }

        public void CrossFade(string stateName, float transitionDuration)
        {
            State = stateName;
        }
    }
}
