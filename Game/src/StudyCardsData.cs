/*
 * Builds every card set once, in the static constructor, and makes advert cards for other apps. A
 * card that belongs to several sets is one shared object: the Ex, free and demo arrays hold the
 * same instances as the full sets. Each card keeps the name given here as its fallback. Its
 * resource name picks its picture, its sounds and its key in the Cards sheet.
 */
using System.Collections.Generic;

/// <summary>
/// Fills the card sets that CardSetInfo.LoadById reads. A free or demo set reuses cards of its
/// full set.
/// </summary>
public partial class StudyCards
{
	/// <summary>
	/// A static constructor runs once, before the first use of StudyCards, so every set is filled
	/// before any is read.
	/// </summary>
	static StudyCards()
	{
		// These cards are named so that several sets can share the very same instances.
		StudyCardInfo cat = Card("Кошка", "cat"), dog = Card("Собака", "dog"), horse = Card("Лошадь", "horse");
		StudyCardInfo fox = Card("Лиса", "fox"), bear = Card("Медведь", "bear"), wolf = Card("Волк", "wolf");
		StudyCardInfo lion = Card("Лев", "lion"), elephant = Card("Слон", "elephant"), giraffe = Card("Жираф", "giraffe");
		StudyCardInfo owl = Card("Сова", "owl"), bee = Card("Пчела", "bee"), fish = Card("Рыба", "fish");

		// Each base set is the first two cards of its Ex set, in the same order; cat and dog are
		// the same objects in both.
		animalsHome = new[] { cat, dog };
		animalsHomeEx = new[] { cat, dog, horse };
		animalsForest = new[] { fox, bear };
		animalsForestEx = new[] { fox, bear, wolf };
		animalsWorld = new[] { lion, elephant };
		animalsWorldEx = new[] { lion, elephant, giraffe };
		// Inline Card calls make objects that belong to this one set only.
		animalsBirds = new[] { owl, Card("Воробей", "sparrow"), Card("Орёл", "eagle") };
		animalsInsects = new[] { bee, Card("Бабочка", "butterfly"), Card("Муравей", "ant") };
		animalsUnderwater = new[] { fish, Card("Дельфин", "dolphin"), Card("Осьминог", "octopus") };
		// One card of Birds, Insects and Underwater, in the order of their autoScrollIdx.
		animalsFreeDemo = new[] { owl, bee, fish };

		natureBerries = new[] { Card("Клубника", "strawberry"), Card("Малина", "raspberry"), Card("Морошка", "cloudberry") };
		natureFruits = new[] { Card("Яблоко", "apple"), Card("Груша", "pear"), Card("Банан", "banana") };
		natureVegetables = new[] { Card("Морковь", "carrot"), Card("Помидор", "tomato"), Card("Огурец", "cucumber") };
		natureFlowers = new[] { Card("Роза", "rose"), Card("Тюльпан", "tulip"), Card("Ромашка", "daisy") };
		natureMushrooms = new[] { Card("Белый гриб", "boletus"), Card("Лисичка", "chanterelle"), Card("Мухомор", "fly agaric") };
		natureNature = new[] { Card("Лес", "forest"), Card("Река", "river"), Card("Горы", "mountains") };
		natureNaturalPhenomenons = new[] { Card("Дождь", "rain"), Card("Снег", "snow"), Card("Радуга", "rainbow") };
		natureSeasons = new[] { Card("Зима", "winter"), Card("Весна", "spring"), Card("Лето", "summer") };
		// Each vegefru set is the first two cards of the matching nature set.
		vegefruBerries = Free(natureBerries);
		vegefruFlowers = Free(natureFlowers);
		vegefruMushrooms = Free(natureMushrooms);
		vegefruNature = Free(natureNature);
		vegefruNaturalPhenomenons = Free(natureNaturalPhenomenons);
		vegefruSeasons = Free(natureSeasons);

		humanTransport = new[] { Card("Машина", "car"), Card("Автобус", "bus"), Card("Самолёт", "plane") };
		humanInstruments = new[] { Card("Молоток", "hammer"), Card("Пила", "saw"), Card("Дрель", "drill") };
		humanProfessions = new[] { Card("Врач", "doctor"), Card("Учитель", "teacher"), Card("Повар", "cook") };
		humanMusicalInstruments = new[] { Card("Пианино", "piano"), Card("Гитара", "guitar"), Card("Барабан", "drum") };
		humanTableware = new[] { Card("Чашка", "cup"), Card("Тарелка", "plate"), Card("Ложка", "spoon") };
		humanFurniture = new[] { Card("Стул", "chair"), Card("Стол", "table"), Card("Кровать", "bed") };
		humanClothesFootwear = new[] { Card("Рубашка", "shirt"), Card("Сапоги", "boots"), Card("Шапка", "hat") };
		humanBuildings = new[] { Card("Дом", "house"), Card("Школа", "school"), Card("Мост", "bridge") };
		// Each trans set is likewise the first two cards of a human set.
		transInstruments = Free(humanInstruments);
		transProfessions = Free(humanProfessions);
		transMusicalInstruments = Free(humanMusicalInstruments);
		transTableware = Free(humanTableware);
		transFurniture = Free(humanFurniture);
		transClothesFootwear = Free(humanClothesFootwear);
		transBuildings = Free(humanBuildings);

		// Each demo set picks cards by index from other sets; demoCardsNature, for example, holds
		// rose and forest, the first cards of the flowers and nature sets.
		demoCardsAnimalsFreeDemo = new[] { cat, lion };
		demoCardsAnimalsFullDemo = new[] { horse, wolf, giraffe };
		demoCardsNature = new[] { natureFlowers[0], natureNature[0] };
		demoCardsVegeFruits = new[] { natureFruits[0], natureVegetables[0] };
		demoCardsHumanFullDemo = new[] { humanProfessions[0], humanMusicalInstruments[0] };
		demoCardsTransport = new[] { humanTransport[0], humanTransport[1] };
	}

	/// <summary>
	/// A card for each other app, named by its appNameExt.
	/// </summary>
	public static StudyCardInfo[] GetAdvertCards()
	{
		List<StudyCardInfo> cards = new List<StudyCardInfo>();
		// Every AppInfo.ID except NOT_DEFINED and the running app's own id gives one card, in the
		// order Enum.GetValues returns. Five ids besides NOT_DEFINED give four cards.
		foreach (AppInfo.ID id in System.Enum.GetValues(typeof(AppInfo.ID))) {
			if (id != AppInfo.ID.NOT_DEFINED && id != AppInfo.Id) {
				string appNameExt = AppInfo.Get(id).appNameExt;
				// appNameExt is both the fallback name and the resource name, so the picture path
				// and the Cards sheet key are the app's name.
				cards.Add(new StudyCardInfo(appNameExt, appNameExt));
			}
		}
		return cards.ToArray();
	}

	private static StudyCardInfo Card(string name, string resName)
	{
		return new StudyCardInfo(name, resName);
	}

	/// <summary>
	/// The free edition's set: the first two cards of the full one.
	/// </summary>
	private static StudyCardInfo[] Free(StudyCardInfo[] fullSet)
	{
		// The new array holds the same two card objects; a set with fewer than two cards throws
		// IndexOutOfRangeException.
		return new[] { fullSet[0], fullSet[1] };
	}
}
