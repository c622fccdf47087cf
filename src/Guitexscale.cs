/*
 * Works out two divisors in static fields for scaling a GUI texture from a reference page size to
 * the current screen, so buttoncalculations must run before ydashval or zval are read.
 */
using UnityEngine;

class Guitexscale: MonoBehaviour{
		
		//attributes
		    static float xval;
			static float xdashval;
			public static float ydashval;
			public static float zval;
			
			//methods
		private static void xfun(float buttonwidth,float buttonheight){
				
			   xval = buttonwidth/buttonheight;

		}
		private static void xdashfun(float buttonwidth,float pageres,float minscreen){
				xdashval = buttonwidth*minscreen/pageres;
		}
		private static void ydashfun(float minscreen,float xdashval){
				ydashval = minscreen/xdashval;
		}
		private static void zfun(){
				zval = xval*ydashval;
		}	
        /// <summary>
        /// Each step reads the field set by the one before. Example: 200 by 100 on a 1280 page with
        /// 720 gives xval 2, xdashval 112.5, ydashval 6.4, zval 12.8.
        /// </summary>
        public static void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen){
			
			xfun(buttonwidth,buttonheight);
		    xdashfun(buttonwidth,pageres,minscreen);
		    ydashfun(minscreen,xdashval);
			zfun();
	
		}	
}
