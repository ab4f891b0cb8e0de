/*
 * Plain data shapes with public fields and no methods. [System.Serializable] lets Unity's
 * serializer, JsonUtility included, write and read them: a win index, Phico values with prices,
 * two volumes, and the five rice_BtnItem ints.
 */
using UnityEngine;


[System.Serializable]
public class BossIsWim
	{
		public int indexWin;				
	}				



[System.Serializable]
	public class Phico
	{	
		public int Phico_1;	
		public int Phico_2;	
		public int Phico_3;			
		public int Phico_4;
		public int Phico_5;
       public int Phico_6;
       public int Phico_7;
        public int Phico_8;

        /// <summary>
        /// Prices start at pricePhico2; Phico_1 has no price field.
        /// </summary>
        public int pricePhico2;	
		public int pricePhico3;			
		public int pricePhico4;
		public int pricePhico5;
        public int pricePhico6;
        public int pricePhico7;
        public int pricePhico8;
        public int noAds;
	}



[System.Serializable]
public class AudioDataSave
	{
		public float volMusic;
		public float volEfx;	
	}



[System.Serializable]
	public class rice_BtnItem
	{
		public int tieptuc;		
		public int addHp;	
		public int speed2x;	
		public int protect;
		public int rocket;
	}
