// Stand-in for Unity's Post Processing Stack UnityEngine.PostProcessing.GraphicsUtils: Destroy only.
namespace UnityEngine.PostProcessing
{
    public static class GraphicsUtils
    {
        /// <summary>Destroys the object, as in a playing player (Object.Destroy).</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) Object.Destroy(obj);
        }
    }
}
