/*
 * Shows or hides every object in ShowList together, based on an integer custom variable; nothing
 * in this class calls FinishGameShow, so it runs only when invoked from outside.
 */
using UnityEngine;

namespace Naninovel.UI
{
    public class FinishGameControl : MonoBehaviour
    {
        public GameObject[] ShowList;

        public string variable="G_IsFinishGame";

        public void FinishGameShow()
        {
            var variableManager = Engine.GetService<ICustomVariableManager>();
            variableManager.TryGetVariableValue<int>(variable, out var finishGame);
            
            // Any value of 1 or more shows the whole list, while 0 or below hides it.
            if(finishGame >=1)
            {
                foreach(var gameObjectItem in ShowList)
                {
                    gameObjectItem.SetActive(true);
                }
            }
            else
            {
                foreach(var gameObjectItem in ShowList)
                {
                    gameObjectItem.SetActive(false);
                }
            }
        }
    }
}
