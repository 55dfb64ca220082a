/*
 * Each instance holds one bridge object, made at construction. ProgressionStart logs a bare start
 * event, while ProgressionEnd attaches the score to its event's Java object before logging it.
 */
using Fabric.Answers.Internal;

namespace QuadaNia.Helpers
{
    /// <summary>
    /// The analytics events of a run, sent through the Answers bridge.
    /// </summary>
    public class GAHelper
    {
        private AnswersSharedInstanceJavaObject answers = new AnswersSharedInstanceJavaObject();

        public void ProgressionStart()
        {
            answers.Log("logLevelStart", new AnswersEventInstanceJavaObject("LevelStartEvent"));
        }

        public void ProgressionEnd(int score)
        {
            AnswersEventInstanceJavaObject levelEnd = new AnswersEventInstanceJavaObject("LevelEndEvent");
            levelEnd.javaObject.Call("putScore", score);
            answers.Log("logLevelEnd", levelEnd);
        }
    }
}
