public partial class StudyCards
{
	/// <summary>
	/// Each card set is a public static array shared across the whole process, not held per
	/// instance. Nothing here gives it a value, so it reads as null until assigned, and code that
	/// indexes it or reads Length must allow for that.
	/// </summary>
	public static StudyCardInfo[] animalsHome;
	
	public static StudyCardInfo[] animalsForest;
	
	public static StudyCardInfo[] animalsWorld;
	
	public static StudyCardInfo[] animalsFreeDemo;
	
	public static StudyCardInfo[] animalsHomeEx;
	
	public static StudyCardInfo[] animalsForestEx;
	
	public static StudyCardInfo[] animalsWorldEx;
	
	public static StudyCardInfo[] animalsBirds;
	
	public static StudyCardInfo[] animalsUnderwater;
	
	public static StudyCardInfo[] animalsInsects;
	
	/// <summary>
	/// Each field holds its own reference, so replacing one demo set's array leaves the other sets
	/// unchanged.
	/// </summary>
	public static StudyCardInfo[] demoCardsAnimalsFreeDemo;
	
	public static StudyCardInfo[] demoCardsAnimalsFullDemo;
	
	public static StudyCardInfo[] demoCardsNature;
	
	public static StudyCardInfo[] demoCardsVegeFruits;
	
	public static StudyCardInfo[] demoCardsHumanFullDemo;
	
	public static StudyCardInfo[] demoCardsTransport;
	
	public static StudyCardInfo[] humanTransport;
	
	public static StudyCardInfo[] humanInstruments;
	
	public static StudyCardInfo[] humanProfessions;
	
	public static StudyCardInfo[] humanMusicalInstruments;
	
	public static StudyCardInfo[] humanTableware;
	
	public static StudyCardInfo[] humanFurniture;
	
	public static StudyCardInfo[] humanClothesFootwear;
	
	public static StudyCardInfo[] humanBuildings;
	
	/// <summary>
	/// These fields are neither readonly nor private, so any code can swap a whole set or overwrite
	/// its elements in place.
	/// </summary>
	public static StudyCardInfo[] natureBerries;
	
	public static StudyCardInfo[] natureFruits;
	
	public static StudyCardInfo[] natureVegetables;
	
	public static StudyCardInfo[] natureFlowers;
	
	public static StudyCardInfo[] natureMushrooms;
	
	public static StudyCardInfo[] natureNature;
	
	public static StudyCardInfo[] natureNaturalPhenomenons;
	
	public static StudyCardInfo[] natureSeasons;
	
	public static StudyCardInfo[] transInstruments;
	
	public static StudyCardInfo[] transProfessions;
	
	public static StudyCardInfo[] transMusicalInstruments;
	
	public static StudyCardInfo[] transTableware;
	
	public static StudyCardInfo[] transFurniture;
	
	public static StudyCardInfo[] transClothesFootwear;
	
	public static StudyCardInfo[] transBuildings;
	
	public static StudyCardInfo[] vegefruBerries;
	
	public static StudyCardInfo[] vegefruFlowers;
	
	public static StudyCardInfo[] vegefruMushrooms;
	
	public static StudyCardInfo[] vegefruNature;
	
	public static StudyCardInfo[] vegefruNaturalPhenomenons;
	
	public static StudyCardInfo[] vegefruSeasons;
	
	/// <summary>
	/// The constructor does nothing, and every field is static, so instances carry no card data;
	/// the sets are reached through the type name.
	/// </summary>
	public StudyCards()
	{
	}
}
