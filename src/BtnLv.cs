/*
 * Level select handlers. Each lvN method stores its level number N in the static
 * CreateTileStory.setlv and then asks Unity to load the scene named "Loading". btnBack instead
 * returns to "MainMenu". The methods hold no state of their own, so the only contract with the
 * rest of the game is the value left in CreateTileStory.setlv, which must equal the button's
 * level, from 1 up to 90. Adding a level means adding another method of the same shape with the
 * next number.
 */
using UnityEngine;

public class BtnLv : MonoBehaviour {
	
	/// <summary>
	/// Leaves CreateTileStory.setlv as it was.
	/// </summary>
	void btnBack(){
		Application.LoadLevel("MainMenu");
	}
	
	#region lv
   /// <summary>
   /// Only this handler also sets LoadingScene.loadingScene, to "Story". Every other lvN leaves
   /// that field at whatever value it already holds. Application.LoadLevel takes effect when the
   /// current frame ends, so a field assigned right after the call is still in place before the
   /// next scene starts.
   /// </summary>
   void lv1(){
		CreateTileStory.setlv=1;
		Application.LoadLevel("Loading");
		LoadingScene.loadingScene="Story";
   }
   
   /// <summary>
   /// Same pattern as every handler below: the number assigned to setlv matches the number in the
   /// method name.
   /// </summary>
   void lv2(){
		CreateTileStory.setlv=2;
		Application.LoadLevel("Loading");
   }
   
   void lv3(){
		CreateTileStory.setlv=3;
		Application.LoadLevel("Loading");
   }
   
   void lv4(){
		CreateTileStory.setlv=4;
		Application.LoadLevel("Loading");
   }
   
   void lv5(){
		CreateTileStory.setlv=5;
		Application.LoadLevel("Loading");
   }
   
      void lv6(){
		CreateTileStory.setlv=6;
		Application.LoadLevel("Loading");
   }
   
      void lv7(){
		CreateTileStory.setlv=7;
		Application.LoadLevel("Loading");
   }
   
      void lv8(){
		CreateTileStory.setlv=8;
		Application.LoadLevel("Loading");
   }
   
      void lv9(){
		CreateTileStory.setlv=9;
		Application.LoadLevel("Loading");
    }
   
      void lv10(){
		CreateTileStory.setlv=10;
		Application.LoadLevel("Loading");
   }
   
      void lv11(){
		CreateTileStory.setlv=11;
		Application.LoadLevel("Loading");
   }
   
      void lv12(){
		CreateTileStory.setlv=12;
		Application.LoadLevel("Loading");
   }
   
      void lv13(){
		CreateTileStory.setlv=13;
		Application.LoadLevel("Loading");
   }
   
      void lv14(){
		CreateTileStory.setlv=14;
		Application.LoadLevel("Loading");
   }
   
      /// <summary>
      /// LoadLevel is called before setlv is assigned here. Because the scene switch waits for the
      /// end of the frame, setlv still holds 15 when "Loading" starts.
      /// </summary>
      void lv15(){
      Application.LoadLevel("Loading");
		CreateTileStory.setlv=15;
   }
   
      /// <summary>
      /// Same reversed order as lv15, with the same result.
      /// </summary>
      void lv16(){
      Application.LoadLevel("Loading");
		CreateTileStory.setlv=16;
   }
   
      void lv17(){
		CreateTileStory.setlv=17;
		Application.LoadLevel("Loading");
   }
   
      void lv18(){
		CreateTileStory.setlv=18;
		Application.LoadLevel("Loading");
   }
   
      void lv19(){
		CreateTileStory.setlv=19;
		Application.LoadLevel("Loading");
   }
   
      void lv20(){
		CreateTileStory.setlv=20;
		Application.LoadLevel("Loading");
   }
   
      void lv21(){
		CreateTileStory.setlv=21;
		Application.LoadLevel("Loading");
   }
   
      void lv22(){
		CreateTileStory.setlv=22;
		Application.LoadLevel("Loading");
   }
   
      void lv23(){
		CreateTileStory.setlv=23;
		Application.LoadLevel("Loading");	
   }
   
      void lv24(){
		CreateTileStory.setlv=24;
		Application.LoadLevel("Loading");
   }
   
      void lv25(){
		CreateTileStory.setlv=25;
		Application.LoadLevel("Loading");
   }
   
      void lv26(){
		CreateTileStory.setlv=26;
		Application.LoadLevel("Loading");
   }
   
      void lv27(){
		CreateTileStory.setlv=27;
		Application.LoadLevel("Loading");
   }
   
      void lv28(){
		CreateTileStory.setlv=28;
		Application.LoadLevel("Loading");
   }
   
      void lv29(){
		CreateTileStory.setlv=29;
		Application.LoadLevel("Loading");
   }
   
      void lv30(){
		CreateTileStory.setlv=30;
		Application.LoadLevel("Loading");
   }
  #endregion
  
   /// <summary>
   /// The handlers from here on lie outside the lv region but work the same way.
   /// </summary>
   void lv31(){
		CreateTileStory.setlv=31;
		Application.LoadLevel("Loading");
	}
   
   void lv32(){
		CreateTileStory.setlv=32;
		Application.LoadLevel("Loading");
	}
   
   void lv33(){
		CreateTileStory.setlv=33;
		Application.LoadLevel("Loading");
	}
	
   void lv34(){
		CreateTileStory.setlv=34;
		Application.LoadLevel("Loading");
	}
	
   void lv35(){
		CreateTileStory.setlv=35;
		Application.LoadLevel("Loading");
	}
	
      void lv36(){
		CreateTileStory.setlv=36;
		Application.LoadLevel("Loading");
	}
	
      void lv37(){
		CreateTileStory.setlv=37;
		Application.LoadLevel("Loading");
	}
	
      void lv38(){
		CreateTileStory.setlv=38;
		Application.LoadLevel("Loading");
	}
	
      void lv39(){
		CreateTileStory.setlv=39;
		Application.LoadLevel("Loading");
    }
	
      void lv40(){
		CreateTileStory.setlv=40;
		Application.LoadLevel("Loading");
	}
	
      void lv41(){
		CreateTileStory.setlv=41;
		Application.LoadLevel("Loading");
	}
	
      void lv42(){
		CreateTileStory.setlv=42;
		Application.LoadLevel("Loading");
	}
	
      /// <summary>
      /// Reversed order again; setlv still ends up as 43 before the scene changes.
      /// </summary>
      void lv43(){
      Application.LoadLevel("Loading");
		CreateTileStory.setlv=43;
	}
	
      void lv44(){
		CreateTileStory.setlv=44;
		Application.LoadLevel("Loading");
   }
   
      void lv45(){
		CreateTileStory.setlv=45;
		Application.LoadLevel("Loading");
	}
  
      void lv46(){
		CreateTileStory.setlv=46;
		Application.LoadLevel("Loading");
	}
      void lv47(){
		CreateTileStory.setlv=47;
		Application.LoadLevel("Loading");
	}   
   
      void lv48(){
		CreateTileStory.setlv=48;
		Application.LoadLevel("Loading");
	}
	   
      void lv49(){
		CreateTileStory.setlv=49;
		Application.LoadLevel("Loading");
	}
   
      void lv50(){
		CreateTileStory.setlv=50;
		Application.LoadLevel("Loading");
	}
	
      void lv51(){
		CreateTileStory.setlv=51;
		Application.LoadLevel("Loading");
	}
   
      void lv52(){
		CreateTileStory.setlv=52;
		Application.LoadLevel("Loading");
	}
	
      void lv53(){
		CreateTileStory.setlv=53;
		Application.LoadLevel("Loading");
	}
	
      void lv54(){
		CreateTileStory.setlv=54;
		Application.LoadLevel("Loading");
	}
	
      void lv55(){
		CreateTileStory.setlv=55;
		Application.LoadLevel("Loading");
	}
	
      void lv56(){
		CreateTileStory.setlv=56;
		Application.LoadLevel("Loading");
	}
	
      void lv57(){
		CreateTileStory.setlv=57;
		Application.LoadLevel("Loading");
   }
   
      void lv58(){
		CreateTileStory.setlv=58;
		Application.LoadLevel("Loading");
	}
	   
      void lv59(){
		CreateTileStory.setlv=59;
		Application.LoadLevel("Loading");
  }
      void lv60(){
		CreateTileStory.setlv=60;
		Application.LoadLevel("Loading");
	}
   
   /// <summary>
   /// 61 to 75 are the level numbers that LvFive shows as buttons 1 to 15 of world five.
   /// </summary>
   void lv61(){
		CreateTileStory.setlv=61;
		Application.LoadLevel("Loading");
	}

	   
      void lv62(){
		CreateTileStory.setlv=62;
		Application.LoadLevel("Loading");
}
	   
      void lv63(){
		CreateTileStory.setlv=63;
		Application.LoadLevel("Loading");
	}
   
      /// <summary>
      /// Reversed order; setlv ends up as 64.
      /// </summary>
      void lv64(){
		Application.LoadLevel("Loading");
		CreateTileStory.setlv=64;

	}
	
      void lv65(){
		CreateTileStory.setlv=65;
		Application.LoadLevel("Loading");
	}
	
      void lv66(){
		CreateTileStory.setlv=66;
		Application.LoadLevel("Loading");
	}
	
      void lv67(){
		CreateTileStory.setlv=67;
		Application.LoadLevel("Loading");
	}
	
      void lv68(){
		CreateTileStory.setlv=68;
		Application.LoadLevel("Loading");
	}
	
      void lv69(){
		CreateTileStory.setlv=69;
		Application.LoadLevel("Loading");
	}
	
      void lv70(){
		CreateTileStory.setlv=70;
		Application.LoadLevel("Loading");
	}
	
   void lv71(){
		CreateTileStory.setlv=71;
		Application.LoadLevel("Loading");
	}
	
      void lv72(){
		CreateTileStory.setlv=72;
		Application.LoadLevel("Loading");
}	
   void lv73(){
		CreateTileStory.setlv=73;
		Application.LoadLevel("Loading");
}
     void lv74(){
		CreateTileStory.setlv=74;
		Application.LoadLevel("Loading");
}
     void lv75(){
		CreateTileStory.setlv=75;
		Application.LoadLevel("Loading");
}
     /// <summary>
     /// The last handler below is lv90, the highest level number set from this class.
     /// </summary>
     void lv76(){
		CreateTileStory.setlv=76;
		Application.LoadLevel("Loading");
}
     void lv77(){
		CreateTileStory.setlv=77;
		Application.LoadLevel("Loading");
}
     void lv78(){
		CreateTileStory.setlv=78;
		Application.LoadLevel("Loading");
}
     void lv79(){
		CreateTileStory.setlv=79;
		Application.LoadLevel("Loading");
}
     void lv80(){
		CreateTileStory.setlv=80;
		Application.LoadLevel("Loading");
}
     void lv81(){
		CreateTileStory.setlv=81;
		Application.LoadLevel("Loading");
}
     void lv82(){
		CreateTileStory.setlv=82;
		Application.LoadLevel("Loading");
}
     void lv83(){
		CreateTileStory.setlv=83;
		Application.LoadLevel("Loading");
}
     void lv84(){
		CreateTileStory.setlv=84;
		Application.LoadLevel("Loading");
}
     void lv85(){
		CreateTileStory.setlv=85;
		Application.LoadLevel("Loading");
}     
     void lv86(){
		CreateTileStory.setlv=86;
		Application.LoadLevel("Loading");
}

     void lv87(){
		CreateTileStory.setlv=87;
		Application.LoadLevel("Loading");
}

     void lv88(){
		CreateTileStory.setlv=88;
		Application.LoadLevel("Loading");
}

     void lv89(){
		CreateTileStory.setlv=89;
		Application.LoadLevel("Loading");
}

     /// <summary>
     /// Highest level handled; going past 90 needs another method like this one.
     /// </summary>
     void lv90(){
		CreateTileStory.setlv=90;
		Application.LoadLevel("Loading");
}
}
