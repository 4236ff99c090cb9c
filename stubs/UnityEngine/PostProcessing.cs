// Stands in for the post-processing package's renderer: a camera's behaviour and its profile asset.
namespace UnityEngine.PostProcessing
{
    public class PostProcessingProfile : Object
    {
    }

    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;

        public override string ToString() => "profile " + profile;
    }
}
