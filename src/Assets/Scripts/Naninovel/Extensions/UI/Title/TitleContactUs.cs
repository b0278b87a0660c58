/*
 * Shows gb when an integer custom variable is above zero and hides it otherwise, checking once in
 * Start; isFinishedDemo is public and can be run again.
 */
using UnityEngine;

namespace Naninovel.UI
{
    public class TitleContactUs : MonoBehaviour
    {
        public GameObject gb;
        public string CustomVariable="G_FinishDemo";
        private ICustomVariableManager variableManager;

        void Awake()
        {
            variableManager = Engine.GetService<ICustomVariableManager>();
        }

        void Start()
        {
            isFinishedDemo();
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void isFinishedDemo()
        {
            // Without the variable service, gb keeps whatever active state it already had.
            if (variableManager == null) return;

            variableManager.TryGetVariableValue<int>(CustomVariable, out var finishDemo);
            if(finishDemo > 0 )      
            {
                gb.SetActive(true);
            }
            else { gb.SetActive(false); }

        }
    }
}
