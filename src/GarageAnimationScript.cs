/*
 * Slides the garage aeroplane models into a three-slot carousel around the aeroplane index read
 * from PlayerPrefsHelper, and eases the main camera toward that aeroplane's camera position. Start
 * calls PlaneTransferEffect, which shows or hides neighbouring models, snapshots their current
 * positions into the Pos fields and picks one of three modes; Start then fills the target vectors.
 * Update moves each model a fraction of its remaining distance every frame until the selected
 * model's z is within one unit of its slot, which clears the mode flag. The first and last
 * aeroplanes have only one neighbour, so they use separate modes that move only two models.
 */
using UnityEngine;

public class GarageAnimationScript : MonoBehaviour
{
    /// <summary>
    /// Three slots read by index: 0 is where the previous aeroplane goes, 1 the selected one and 2
    /// the next one. Only their x and z are used, because each model keeps its own current height.
    /// </summary>
    public Transform[] CyclePoints;
    public AeroplanesContainer m_ApContainer;
    private int index;
    /// <summary>
    /// Scales the per-frame lerp step of the models. With Factor 2 at 60 frames per second, each
    /// frame covers about 2/60 ≈ 3.3% of the remaining distance, so motion eases out and never
    /// lands exactly; that is why finishing is judged by a one-unit z window.
    /// </summary>
    [Range(1f, 5f)]
    public float Factor;

    /// <summary>
    /// Mode flags. Each branch of PlaneTransferEffect leaves exactly one of them true, and Update
    /// clears it when the selected model arrives. Middle moves three models, underflow moves the
    /// first and next, and overflow moves the last and previous.
    /// </summary>
    private bool lerpStartMiddle;
    private bool lerpUnderflow;
    private bool lerpOverflow;


    /// <summary>
    /// Targets for the previous, selected and next models, computed once in Start from CyclePoints.
    /// </summary>
    private Vector3 indexVector;
    private Vector3 indexVectorminus;
    private Vector3 indexVectorplus;


    /// <summary>
    /// Running positions fed back into each lerp. They start as snapshots taken in
    /// PlaneTransferEffect and are copied onto the transforms each frame.
    /// </summary>
    private Vector3 indexPos;
    private Vector3 indexplusPos;
    private Vector3 indexminusPos;
    private void Awake()
    {

    }
    // Start is called before the first frame update
    void Start()
    {
        
        for(int i=0;i< m_ApContainer.Aeroplanes.Length; i++)
        {
            Debug.Log(m_ApContainer.Aeroplanes[i].UIObject.name);
        }
        // Read here so the log below can name the selected aeroplane; PlaneTransferEffect reads
        // the same stored value again.
        index = PlayerPrefsHelper.getAeroplane();
        Debug.Log("Indexed Aeroplane Name in Start() :: "+m_ApContainer.Aeroplanes[index].UIObject.name);

        // Called before the targets are computed, so the snapshots capture where the models stood
        // before any movement. Update does not run until Start returns, so the targets are ready
        // on the first frame.
        PlaneTransferEffect();
        if (index == 0)
        {
          
           
            // First aeroplane: the next model goes to slot 2. The previous target is filled but
            // not moved toward, because underflow mode moves only the selected and next models.
            indexVectorminus = new Vector3(CyclePoints[0].position.x, m_ApContainer.Aeroplanes[index].UIObject.transform.position.y, CyclePoints[0].position.z);
            indexVector = new Vector3(CyclePoints[1].position.x, m_ApContainer.Aeroplanes[index].UIObject.transform.position.y, CyclePoints[1].position.z);
            indexVectorplus = new Vector3(CyclePoints[2].position.x, m_ApContainer.Aeroplanes[index+1].UIObject.transform.position.y, CyclePoints[2].position.z);
        }
        if(index == m_ApContainer.Aeroplanes.Length-1)
        {
            
            // Last aeroplane: mirrors the first case. The next target is not used, because
            // overflow mode moves only the selected and previous models.
            indexVectorminus = new Vector3(CyclePoints[0].position.x, m_ApContainer.Aeroplanes[index-1].UIObject.transform.position.y, CyclePoints[0].position.z);
            indexVector = new Vector3(CyclePoints[1].position.x, m_ApContainer.Aeroplanes[index].UIObject.transform.position.y, CyclePoints[1].position.z);
            indexVectorplus = new Vector3(CyclePoints[2].position.x, m_ApContainer.Aeroplanes[index].UIObject.transform.position.y, CyclePoints[2].position.z);
        }
        // A middle aeroplane has both neighbours: the previous one goes to the left point and the
        // next one to the right point.
        if (index > 0 && index < m_ApContainer.Aeroplanes.Length-1)
        {
            indexVectorminus = new Vector3(CyclePoints[0].position.x, m_ApContainer.Aeroplanes[index-1].UIObject.transform.position.y, CyclePoints[0].position.z);
            indexVector = new Vector3(CyclePoints[1].position.x, m_ApContainer.Aeroplanes[index].UIObject.transform.position.y, CyclePoints[1].position.z);
            indexVectorplus = new Vector3(CyclePoints[2].position.x, m_ApContainer.Aeroplanes[index+1].UIObject.transform.position.y, CyclePoints[2].position.z);
        }

    }
   
    // Update is called once per frame
    void Update()
    {
        Debug.Log(lerpStartMiddle);
        Debug.Log(lerpUnderflow);
        Debug.Log(lerpOverflow);
        if (lerpStartMiddle)
        {
            // The camera eases with a fixed 0.9·deltaTime step, independent of Factor, and keeps
            // moving until the mode ends.
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, m_ApContainer.Aeroplanes[index].m_CameraPosition, 0.9f *Time.deltaTime);
            // The != test uses Unity's approximate vector equality, so a model already at its
            // target is left untouched while the others keep easing.
            if (m_ApContainer.Aeroplanes[index].UIObject.transform.position != indexVector)
            {
                indexPos = Vector3.Lerp(indexPos, indexVector, 1f * Time.deltaTime*Factor);
                m_ApContainer.Aeroplanes[index].UIObject.transform.position = indexPos;
               
            }
            if (m_ApContainer.Aeroplanes[index - 1].UIObject.transform.position != indexVectorminus)
            {
                indexminusPos = Vector3.Lerp(indexminusPos, indexVectorminus, 1f * Time.deltaTime*Factor);
                m_ApContainer.Aeroplanes[index - 1].UIObject.transform.position = indexminusPos;
                
            }
            if (m_ApContainer.Aeroplanes[index + 1].UIObject.transform.position != indexVectorplus)
            {
                indexplusPos = Vector3.Lerp(indexplusPos, indexVectorplus, 1f * Time.deltaTime*Factor);
                m_ApContainer.Aeroplanes[index + 1].UIObject.transform.position = indexplusPos;
               
            }
            // Completion is judged on the selected model's z only. For a target z of 10, any z
            // between 9 and 11 ends the mode, and all models stop wherever they are on that frame.
            if(indexPos.z > indexVector.z-1 && indexPos.z < indexVector.z+1)
            {
                lerpStartMiddle = false;
            }

        }
        if (lerpUnderflow)
        {
            if (m_ApContainer.Aeroplanes[index].UIObject.transform.position != indexVector)
            {
                indexPos = Vector3.Lerp(indexPos, indexVector, 1f * Time.deltaTime*Factor);
                m_ApContainer.Aeroplanes[index].UIObject.transform.position = indexPos;
                // In this mode the camera moves only while the selected model is not yet at its
                // target, and it uses a slower 0.5·deltaTime step.
                Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, m_ApContainer.Aeroplanes[index].m_CameraPosition, 0.5f * Time.deltaTime);
            }
            if (m_ApContainer.Aeroplanes[index + 1].UIObject.transform.position != indexVectorplus)
            {
                // The next model uses a 0.99 multiplier, so it trails the selected model slightly.
                indexplusPos = Vector3.Lerp(indexplusPos, indexVectorplus, 0.99f*Time.deltaTime*Factor);
                m_ApContainer.Aeroplanes[index + 1].UIObject.transform.position = indexplusPos;
            }
            if (indexPos.z > indexVector.z-1 && indexPos.z < indexVector.z+1)
            {
                lerpUnderflow = false;
            }

        }
        // Overflow moves the selected and previous models and leaves the camera where it is.
        if (lerpOverflow)
        {
            Debug.Log("OverFlow Lerp and Index :: " + index);
            
          
                if (m_ApContainer.Aeroplanes[index].UIObject.transform.position != indexVector)
                {
                    indexPos = Vector3.Lerp(indexPos, indexVector, 1f * Time.deltaTime*Factor);
                    m_ApContainer.Aeroplanes[index].UIObject.transform.position = indexPos;
               
                }


                if (m_ApContainer.Aeroplanes[index - 1].UIObject.transform.position != indexVectorminus)
                {
                    indexminusPos = Vector3.Lerp(indexminusPos, indexVectorminus, 1f * Time.deltaTime*Factor);
                    m_ApContainer.Aeroplanes[index - 1].UIObject.transform.position = indexminusPos;
                    
                }

                if (indexPos.z > indexVector.z-1 && indexPos.z < indexVector.z+1)
                {
                    lerpOverflow = false;
                }

            
        }
    }
    /// <summary>
    /// Re-reads the stored index and prepares one mode. For a middle index, any hidden neighbour is
    /// made active. The sub-branches can overlap, but each takes the same snapshots and sets middle
    /// mode, so the outcome does not depend on which ones ran.
    /// </summary>
    public void PlaneTransferEffect()
    {
       

        index = PlayerPrefsHelper.getAeroplane();
        Debug.Log(index);
        if(index >0 && index < m_ApContainer.Aeroplanes.Length-1)
        {
            
            if(m_ApContainer.Aeroplanes[index+1].UIObject.activeSelf && m_ApContainer.Aeroplanes[index-1].UIObject.activeSelf)
            {
                Debug.Log("Both are active");
                indexPos = m_ApContainer.Aeroplanes[index].UIObject.transform.position;
                indexplusPos = m_ApContainer.Aeroplanes[index + 1].UIObject.transform.position;
                indexminusPos = m_ApContainer.Aeroplanes[index - 1].UIObject.transform.position;
                
                lerpStartMiddle = true;
                lerpUnderflow = false;
                lerpOverflow = false;

            }
            if (!m_ApContainer.Aeroplanes[index+1].UIObject.activeSelf)
            {
                Debug.Log("Setting Next index Active");
                m_ApContainer.Aeroplanes[index + 1].UIObject.SetActive(true);
                indexPos = m_ApContainer.Aeroplanes[index].UIObject.transform.position;
                indexplusPos = m_ApContainer.Aeroplanes[index + 1].UIObject.transform.position;
                indexminusPos = m_ApContainer.Aeroplanes[index - 1].UIObject.transform.position;
                
                lerpStartMiddle = true;
                lerpOverflow = false;
                lerpUnderflow = false;

            }
            if (!m_ApContainer.Aeroplanes[index-1].UIObject.activeSelf)
            {
                Debug.Log("Setting Previous Index Active");
                m_ApContainer.Aeroplanes[index - 1].UIObject.SetActive(true);
                indexPos = m_ApContainer.Aeroplanes[index].UIObject.transform.position;
                indexplusPos = m_ApContainer.Aeroplanes[index + 1].UIObject.transform.position;
                indexminusPos = m_ApContainer.Aeroplanes[index - 1].UIObject.transform.position;
                
                lerpUnderflow = false;
                lerpOverflow = false;
                lerpStartMiddle = true;
            }
          
        }
        if(index == 0)
        {
            // Hides the third aeroplane, so at least three aeroplanes are needed here. Only the
            // selected and next positions are snapshotted, because underflow mode moves just those
            // two.
            m_ApContainer.Aeroplanes[index + 2].UIObject.SetActive(false);

            if (!m_ApContainer.Aeroplanes[index].UIObject.activeSelf)
            {
                m_ApContainer.Aeroplanes[index].UIObject.SetActive(true);
              
            }
            indexPos = m_ApContainer.Aeroplanes[index].UIObject.transform.position;
            indexplusPos = m_ApContainer.Aeroplanes[index + 1].UIObject.transform.position;
            
            lerpUnderflow = true;
            lerpOverflow = false;
            lerpStartMiddle = false;

        }
        if (index == m_ApContainer.Aeroplanes.Length-1)
        {
            Debug.Log("Seconf Airplane Setting False :: "+m_ApContainer.Aeroplanes[index - 2].Name);
            // Mirrors the index-0 case: hides the aeroplane two before the last and snapshots the
            // selected and previous models for overflow mode.
            m_ApContainer.Aeroplanes[index - 2].UIObject.SetActive(false);
            if (!m_ApContainer.Aeroplanes[index].UIObject.activeSelf)
            {
                m_ApContainer.Aeroplanes[index].UIObject.SetActive(true);
            }
            indexPos = m_ApContainer.Aeroplanes[index].UIObject.transform.position;
            indexminusPos = m_ApContainer.Aeroplanes[index - 1].UIObject.transform.position;
            
            lerpStartMiddle = false;
            lerpUnderflow = false;
            lerpOverflow = true;
        }
    }

}
