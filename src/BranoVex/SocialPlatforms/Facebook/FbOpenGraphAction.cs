namespace BranoVex.SocialPlatforms.Facebook
{
    /// <summary>
    /// An open graph story: the action the player did on an object of this game.
    /// </summary>
    public class FbOpenGraphAction
    {
        public string Action;
        public string ObjectType;
        public string ObjectTitle;
    }
}
