/*
 * Fades a canvas group in whenever it is enabled: alpha restarts at zero and eases toward one each
 * frame until it equals one exactly.
 */
using UnityEngine;

public class canvasGroupScript : MonoBehaviour
{
    public CanvasGroup _canvasGroup;
    private bool isStart;
    private void OnEnable()
    {
        _canvasGroup.alpha = 0;
        isStart = true;
    }

    private void Update()
    {
        if (isStart)
        {
            _canvasGroup.alpha = Mathf.Lerp(_canvasGroup.alpha, 1, Time.deltaTime * 2);
            if (_canvasGroup.alpha == 1)
            {
                isStart = false;
            }
        }

    }
}
