using UnityEngine;
using GoogleMobileAds.Api;

public static class AdControl{

	const string AdmobBannerId = "ca-app-pub-0000000000000000/0000000000";
	const string AdmobInterstitialBannerId = "ca-app-pub-0000000000000000/0000000001";
	const string AdmobInterstitialMovieId    = "ca-app-pub-0000000000000000/0000000002";
	
	public static string BannerId;
	public static string InterstitialBannerId;
	public static string InterstitialMovieId;
	// 전면 광고 배너
	public static InterstitialAd interstitialBannerView;
	// 전면 광고 동영상   
	public static InterstitialAd interstitialMovieView;
	// 상단 광고 배너
	public static BannerView bannerView;

	public static InterstitialAd MaininterstitialBannerView;
	// 전면 광고 동영상   
	public static InterstitialAd MaininterstitialMovieView;

	public static int AdMainGoalCount;
	public static int AdMainNowCount;
	public static bool RemoveAds;

	public static int AdGoalCount;
	public static int AdNowCount;

	public static int FirstGoodAd;

	public static int AdShopCount;

	/*		광고		*/
	static AdControl()
	{
		BannerId = AdmobBannerId;
		InterstitialBannerId    = AdmobInterstitialBannerId; 
		InterstitialMovieId    = AdmobInterstitialMovieId;

	
			// Runs first so the main-screen video ad gets its own instance and its own close
			// handler.
			AdMainSetting();
			// 광고 삭제 구매 안한 유저
			if(PlayerPrefs.GetInt("RemoveAds") == 1)
			{
				RemoveAds = true;
			}
			else
			{
				RemoveAds = false;
			}
			
			// 전면 광고 배너
			interstitialBannerView = new InterstitialAd( InterstitialBannerId );
			// 전면 광고 동영상    
			interstitialMovieView = new InterstitialAd( InterstitialMovieId );
			//상단 광고 배너
			bannerView = new BannerView( BannerId, AdSize.Banner, AdPosition.Top);
			
			AdRequest request = new AdRequest.Builder().Build();
			// 광고 생성
			bannerView.LoadAd( request );
			interstitialBannerView.LoadAd( request );
			interstitialMovieView.LoadAd( request );
			// 모든 광고 닫거나 예외 처리 발생시 처리
			interstitialMovieView.AdClosing += HandleAdClosing;
			interstitialMovieView.AdFailedToLoad += HandleAdFailedToLoad;
			
			// Random.Range with ints excludes the maximum, so the goal is 1 or 2.
			AdGoalCount =  Random.Range(1,3);
			AdNowCount = 0;
	}
	
	/// <summary>
	/// Rebuilds every in-game ad and attaches the handlers again, because they were bound to the
	/// replaced instances. The caller destroys the old video ad first.
	/// </summary>
	static void AdSetting()
	{
		// 광고 삭제 구매 안한 유저
		if(PlayerPrefs.GetInt("RemoveAds") == 1)
		{
			RemoveAds = true;
		}
		else
		{
			RemoveAds = false;
		}
		
		// 이전 광고 제거
		bannerView.Destroy();
		interstitialBannerView.Destroy();
		// 전면 광고 배너
		interstitialBannerView = new InterstitialAd( InterstitialBannerId );
		// 전면 광고 동영상    
		interstitialMovieView = new InterstitialAd( InterstitialMovieId );
		//상단 광고 배너
		bannerView = new BannerView( BannerId, AdSize.Banner, AdPosition.Top );
		
		AdRequest request = new AdRequest.Builder().Build();
		// 광고 생성
		bannerView.LoadAd( request );
		interstitialBannerView.LoadAd( request );
		interstitialMovieView.LoadAd( request );
		// 모든 광고 닫거나 예외 처리 발생시 처리
		interstitialMovieView.AdClosing += HandleAdClosing;
		interstitialMovieView.AdFailedToLoad += HandleAdFailedToLoad;
		
		AdGoalCount = Random.Range(1,3);
		AdNowCount = 0;
	}

	static void AdMainSetting()
	{
		// 광고 삭제 구매 안한 유저
		if(PlayerPrefs.GetInt("RemoveAds") == 1)
		{
			RemoveAds = true;
		}
		else
		{
			RemoveAds = false;
		}
		
		// 전면 광고 동영상    
		MaininterstitialMovieView = new InterstitialAd( InterstitialMovieId );

		AdRequest request = new AdRequest.Builder().Build();
		// 광고 생성
		MaininterstitialMovieView.LoadAd( request );
		// 모든 광고 닫거나 예외 처리 발생시 처리
		MaininterstitialMovieView.AdClosing += MainHandleAdClosing;

	}

	/// <summary>
	/// Each close destroys the shown ad and loads a fresh one, since an interstitial is shown once.
	/// </summary>
	static void MainHandleAdClosing(object sender, System.EventArgs e)
	{
		MaininterstitialMovieView.Destroy();		
		AdMainSetting();
	}

	//광고 닫혔을 때 
	static void HandleAdClosing(object sender, System.EventArgs e)
	{
		interstitialMovieView.Destroy();		
		AdSetting();
		
		// ShowInterstitialMovie sends this same message when no ad is shown, so every path ends by
		// starting the game-over timer.
		GameObject.Find("GameOverController").SendMessage("GameOverTimerStart");
	}

	//광고 로드 실패 시: 보여줄 때 준비 안 된 광고로 처리 (ShowInterstitialMovie)
	static void HandleAdFailedToLoad(object sender, System.EventArgs e)
	{
		interstitialMovieView.Destroy();
	}
	
	// 상단 배너
	public static void ShowBanner()
	{
		// Reads PlayerPrefs, not the RemoveAds field; a key never set reads as 0, so ads show.
		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			bannerView.Show();     
		}
	}
	//배너 숨기기
	public static void HideBanner()
	{
		bannerView.Hide();     
	}
	
	// 전면 배너 광고
	public static void ShowInterstitialBanner()
	{
		// 광고 구매 안한 유저
		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			// 광고 준비 완료
			if( interstitialBannerView.IsLoaded() )
			{
				interstitialBannerView.Show();
			}
		}
	}
	
	// 전면 동영상 광고
	public static void ShowInterstitialMovie()
	{
		// 광고 구매 안한 유저
		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			// 광고 준비 완료
			if( interstitialMovieView.IsLoaded() )
			{
				interstitialMovieView.Show();
			}
			// 광고가 준비되지 않은 경우 광고 실패한 것으로 간주
			else
			{
				interstitialMovieView.Destroy();
				AdSetting();
				
				GameObject.Find("GameOverController").SendMessage("GameOverTimerStart");
			}
		}
		else
		{
			GameObject.Find("GameOverController").SendMessage("GameOverTimerStart");
		}
	}

	// 전면 동영상 광고(메인)
	public static void ShowMainInterstitialMovie()
	{
		// 광고 구매 안한 유저
		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			// 광고 준비 완료
			if( MaininterstitialMovieView.IsLoaded() )
			{
				MaininterstitialMovieView.Show();
			}
			// 광고가 준비되지 않은 경우 광고 실패한 것으로 간주
			else
			{
				// Not loaded: rebuild and request again; unlike the in-game path, nothing is
				// notified.
				MaininterstitialMovieView.Destroy();
				AdMainSetting();
			}
		}
	}

	
}
