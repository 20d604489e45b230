/*
 * Gives the compiled Facebook loader its iOS implementation from FBComponentFactory.
 */
namespace Facebook {  
    public class IOSFacebookLoader : global::FB.CompiledFacebookLoader {
		protected override IFacebook fb { get { return FBComponentFactory.GetComponent<IOSFacebook>(); } }	
    }
}
