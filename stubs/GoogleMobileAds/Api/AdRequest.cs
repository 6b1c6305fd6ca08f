// Stand-in for the Google Mobile Ads Unity plugin's ad request: it carries no targeting.
namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}
}
