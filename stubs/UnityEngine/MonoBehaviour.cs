// Stand-in for Unity's MonoBehaviour: the host (Unity) does not run here.
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Calls the method by name, private too, after time seconds and then every repeatRate
        /// seconds of scaled time.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Invoke { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }
    }
}
