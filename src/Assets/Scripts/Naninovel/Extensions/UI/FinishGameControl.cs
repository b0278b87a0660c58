using UnityEngine;

namespace Naninovel.UI
{
    public class FinishGameControl : MonoBehaviour
    {
        public GameObject[] ShowList;

        public string variable="G_IsFinishGame";

        public void FinishGameShow()
        {
            var s_locat = Engine.GetService<ICustomVariableManager>();
            s_locat.TryGetVariableValue<int>(variable, out var s);
            
            if(s >=1)
            {
                foreach(var n in ShowList)
                {
                    n.SetActive(true);
                }
            }
            else
            {
                foreach(var n in ShowList)
                {
                    n.SetActive(false);
                }
            }
        }
    }
}
