/*
 * Answers device queries for the rest of the program through static methods, deciding tablet
 * status from the screen width and returning fixed values for screen scale and installed-app
 * checks.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using P31;

namespace DallaVo
{
	public class NPUtility : MonoBehaviour
	{
	
		[DllImport("__Internal")]
		private static extern bool npIsIPad();	
		
		[DllImport("__Internal")]
		private static extern float npScreenScale();	
		
		[DllImport("__Internal")]
		private static extern bool npAppInstalledOnDevice(string urlchar);
		
		[DllImport("__Internal")]
		private static extern bool npDallaVoAppInstalledOnDevice(int appIdentifier);	
	
		public static bool IsTablet() {			
			// Only an exact width of 1024 counts as a tablet, so a 2048-pixel-wide screen returns
			// false.
			if (Screen.width == 1024) {
				return true;
			} else {
				return false;
			}
		}
		
		public static float ScreenScale() {
			// Always 1, whatever the display density.
			return 1f;
		}
		
		//These two methods are not really fully functional on PC
		public static bool AppIsInstalledOnDevice(string urlRegistration) {
            return false;
		}
		
		public static bool DallaVoAppIsInstalledOnDevice(int appIdentifier) {
            return false;
		}
	}
}
