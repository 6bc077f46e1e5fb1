/// <summary>
/// A friend as the Facebook graph returns it; the field names are the graph's JSON names. Its
/// users name it without a namespace.
/// </summary>
public class FacebookFriend
{
    public string id;
    public string name;
    public FacebookPicture picture;
}

public class FacebookPicture
{
    public FacebookPictureData data;
}

public class FacebookPictureData
{
    public string url;
    public bool is_silhouette;
}
