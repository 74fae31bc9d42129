/// <summary>
/// Keeps one shared T per type argument, created when the nested class is first accessed; Destroy
/// clears it.
/// </summary>
public class Singleton<T> where T : class, new() {


    
    public Singleton () {
    }
    
    
    private class SingletonCreator {
        
        internal static T instance;
        
        static SingletonCreator () {
            instance = new T();
        }

    }
    
    public static T GetInstance() {
        return SingletonCreator.instance;
    }
    
    public virtual void Destroy() {
        // The static constructor never runs again, so GetInstance returns null after this.
        SingletonCreator.instance = null;	
    }
}
