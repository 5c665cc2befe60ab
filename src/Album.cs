/// <summary>
/// Holds a shared instance, created on the first GetInstance call, that carries settings such as
/// template type, frame rate, time scale and photo and movie URLs.
/// </summary>
public class Album{
    static Album _instance = null;
    public Album(){}
    public static Album GetInstance(){
        if (_instance == null){
            _instance = new Album();
        }
        return _instance;
    }
    public string templ_type { get; set; }
    public bool needToRec { get; set; }
    public int fps { get; set; }
    public double time_scale { get; set; }
    public string[] photos_url { get; set; }
    public string movie_url { get; set; }
    
}
