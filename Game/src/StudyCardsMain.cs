/*
 * Turns a card-set id string into what a study screen needs: a resource folder path, the card
 * array, a heading card, and flags for demo mode, auto-scroll position, exam shuffling and an app
 * to auto-start. CardSetInfo does all of this in its constructor by calling LoadById. LoadById
 * takes one branch of a switch and fills fields from static arrays on StudyCards, often picking a
 * full or reduced array by AppInfo.IsFullVersion. Unknown ids fall back to a set chosen by
 * AppInfo.Id. StudyCardsMain is a separate Unity component; its Start frees unreferenced assets
 * and then calls VkApi.GoImmersiveMode(true).
 */
using System; 
using System.IO; 

using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Serializable lets Unity's serializer store this class's public fields. Each field keeps its
/// initializer value unless the LoadById branch that runs assigns it.
/// </summary>
[System.Serializable]
public class CardSetInfo {
    public string           resourcePath;   // Path from Resources folder
    public StudyCardInfo[]  cardSet;        // Cardset
    public StudyCardInfo    mainCardInfo;   // Card describing the whole cardset
    /// <summary>
    /// Set to true for every z-prefixed id and for AnimalsFullDemo, and to !AppInfo.IsFullVersion
    /// for most category ids. Branches that never assign it leave false on a fresh instance, or the
    /// earlier value on a reused one.
    /// </summary>
    public bool             isDemoCardset;
    /// <summary>
    /// Only Birds, Insects and Underwater assign this; every other id leaves it at 0 on a fresh
    /// instance.
    /// </summary>
    public int              autoScrollIdx;
    /// <summary>
    /// Only Seasons writes this, setting it to false. No branch sets it back to true, so an
    /// instance that has loaded Seasons keeps false if LoadById is called on it again.
    /// </summary>
    public bool             RandomizeCardsOnExam = true;
    /// <summary>
    /// Only the z-prefixed ids and AnimalsFullDemo assign an app id here; the rest leave
    /// NOT_DEFINED on a fresh instance.
    /// </summary>
    public AppInfo.ID       autoStartAppId = AppInfo.ID.NOT_DEFINED;

    /// <summary>
    /// The bool from LoadById is dropped here. It is true on every path anyway, so an unknown id
    /// still yields a filled object.
    /// </summary>
    public CardSetInfo(string id)
    {
        LoadById(id);
    }

    /// <summary>
    /// Passes mainCardInfo.resName and "Cards" to Language.Get. Every LoadById path assigns a new
    /// StudyCardInfo to mainCardInfo, so it is set by the time this getter can run.
    /// </summary>
    public string name {
        get { return Language.Get(mainCardInfo.resName, "Cards"); }
    }

    /// <summary>
    /// Matches id exactly, case and spaces included, and writes only the fields its branch names.
    /// Returns true on every path, including unknown ids, so the Debug.Log call in the default
    /// branch is the only sign of a bad id.
    /// </summary>
    public bool LoadById(string id)
    {
        switch (id) {
        // Unlike the other branches, which read static fields, this one calls
        // StudyCards.GetAdvertCards() each time it runs.
        case "zMoreApps":
            // Other learning apps
            resourcePath        = "zMoreApps";
            isDemoCardset       = true;
            autoStartAppId      = AppInfo.ID.NOT_DEFINED;
            cardSet             = StudyCards.GetAdvertCards();
            mainCardInfo        = new StudyCardInfo("More Apps", resourcePath);
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;
            
        // The id AnimalsFullDemo loads from resource path zAnimals. It uses the same heading text
        // as zAnimalsFree but a different card array and auto-start app.
        case "AnimalsFullDemo":
            // Animal full stand-alone version
            resourcePath        = "zAnimals";
            isDemoCardset       = true;
            autoStartAppId      = AppInfo.ID.LearnAnimalsEx;
            cardSet             = StudyCards.demoCardsAnimalsFullDemo;
            mainCardInfo        = new StudyCardInfo("Малыш учит животных", resourcePath);
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;
            
        case "zAnimalsFree":
            // Animals Free demo stand-alone version
            resourcePath        = "zAnimalsFree";
            isDemoCardset       = true;
            autoStartAppId      = AppInfo.ID.LearnAnimalsFree;
            cardSet             = StudyCards.demoCardsAnimalsFreeDemo;
            mainCardInfo        = new StudyCardInfo("Малыш учит животных", resourcePath);
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;

        case "zNature":
            // Nature stand-alone version
            resourcePath        = "zNature";
            isDemoCardset       = true;
            autoStartAppId      = AppInfo.ID.Nature;
            cardSet             = StudyCards.demoCardsNature;
            mainCardInfo        = new StudyCardInfo("Природа для Малышей", resourcePath);
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;
            
        case "zVegeFruits":
            // Vege Fruits stand-alone version
            resourcePath        = "zVegeFruits";
            isDemoCardset       = true;
            autoStartAppId      = AppInfo.ID.VegeFruits;
            cardSet             = StudyCards.demoCardsVegeFruits;
            mainCardInfo        = new StudyCardInfo("Учим овощи и фрукты", resourcePath);
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;

	    case "zHuman":
		    // Human Fullversion stand-alone version
		    resourcePath        = "zHuman";
		    isDemoCardset       = true;
		    autoStartAppId      = AppInfo.ID.HumanWorld;
		    cardSet             = StudyCards.demoCardsHumanFullDemo;
		    mainCardInfo        = new StudyCardInfo("Мир Людей для Малышей", resourcePath);
		    mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
		    break;

	    case "zTransport":
		    // Transport stand-alone version
		    resourcePath        = "zTransport";
		    isDemoCardset       = true;
		    autoStartAppId      = AppInfo.ID.Transport;
		    cardSet             = StudyCards.demoCardsTransport;
		    mainCardInfo        = new StudyCardInfo("Машины для малышей", resourcePath);
		    mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
		    break;

        // For the three animal categories, resourcePath and the second StudyCardInfo argument are
        // spelled differently, for example "AnimalsHome" and "animals_home". These branches do not
        // assign isDemoCardset.
        case "AnimalsHome":
            resourcePath        = "AnimalsHome";
            cardSet             = AppInfo.IsFullVersion ? StudyCards.animalsHomeEx : StudyCards.animalsHome;
            mainCardInfo        = new StudyCardInfo("Домашние животные", "animals_home");
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;

        case "AnimalsWorld":
            resourcePath        = "AnimalsWorld";
            cardSet             = AppInfo.IsFullVersion ? StudyCards.animalsWorldEx : StudyCards.animalsWorld;
            mainCardInfo        = new StudyCardInfo("Животные мира", "animals_world");
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;

        case "AnimalsForest":
            resourcePath        = "AnimalsForest";
            cardSet             = AppInfo.IsFullVersion ? StudyCards.animalsForestEx : StudyCards.animalsForest;
            mainCardInfo        = new StudyCardInfo("Животные леса", "animals_forest");
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;

        // In a non-full build, Birds, Insects and Underwater all load the same animalsFreeDemo
        // array and differ only in autoScrollIdx: 0, 1 and 2. For example, Insects with
        // IsFullVersion false gives cardSet animalsFreeDemo, autoScrollIdx 1 and isDemoCardset
        // true. In a full build, each gets its own array and index 0.
        case "Birds": 
            resourcePath        = "Birds";
            isDemoCardset       = !AppInfo.IsFullVersion;
            cardSet             = AppInfo.IsFullVersion ? StudyCards.animalsBirds : StudyCards.animalsFreeDemo;
            autoScrollIdx       = AppInfo.IsFullVersion ? 0 : 0; 
            mainCardInfo        = new StudyCardInfo("Птицы", "birds");
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;

        case "Insects":
            resourcePath        = "Insects";
            isDemoCardset       = !AppInfo.IsFullVersion;
            cardSet             = AppInfo.IsFullVersion ? StudyCards.animalsInsects : StudyCards.animalsFreeDemo;
            autoScrollIdx       = AppInfo.IsFullVersion ? 0 : 1; 
            mainCardInfo        = new StudyCardInfo("Насекомые", "insects");
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;

        case "Underwater":
            resourcePath        = "Underwater";
            isDemoCardset       = !AppInfo.IsFullVersion;
            cardSet             = AppInfo.IsFullVersion ? StudyCards.animalsUnderwater : StudyCards.animalsFreeDemo;
            autoScrollIdx       = AppInfo.IsFullVersion ? 0 : 2; 
            mainCardInfo        = new StudyCardInfo("Подводный мир", "underwater");
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;

        // Fruits and Vegetables load the nature arrays in every build and leave isDemoCardset
        // untouched.
        case "Fruits": //fruit
            resourcePath        = "Fruits";
            cardSet             = StudyCards.natureFruits;
            mainCardInfo        = new StudyCardInfo("Фрукты", "Fruits");
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;

        case "Vegetables": //vegetables
            resourcePath        = "Vegetables";
            cardSet             = StudyCards.natureVegetables;
            mainCardInfo        = new StudyCardInfo("Овощи", "Vegetables");
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;

        // From here through Seasons, full builds take the nature* array and other builds take the
        // vegefru* array, flagged as demo.
        case "Berries": //berries
            resourcePath        = "Berries";
            isDemoCardset       = !AppInfo.IsFullVersion;
            cardSet             = AppInfo.IsFullVersion ? StudyCards.natureBerries : StudyCards.vegefruBerries;
            mainCardInfo        = new StudyCardInfo("Ягоды", "Berries");
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;

        case "Flowers": //flowers
            resourcePath        = "Flowers";
            isDemoCardset       = !AppInfo.IsFullVersion;
            cardSet             = AppInfo.IsFullVersion ? StudyCards.natureFlowers : StudyCards.vegefruFlowers;
            mainCardInfo        = new StudyCardInfo("Цветы", "Flowers");
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;

        case "Mushrooms": //mushrooms
            resourcePath        = "Mushrooms";
            isDemoCardset       = !AppInfo.IsFullVersion;
            cardSet             = AppInfo.IsFullVersion ? StudyCards.natureMushrooms : StudyCards.vegefruMushrooms;
            mainCardInfo        = new StudyCardInfo("Грибы", "Mushrooms");
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;

        case "Nature": //Nature
            resourcePath        = "Nature";
            isDemoCardset       = !AppInfo.IsFullVersion;
            cardSet             = AppInfo.IsFullVersion ? StudyCards.natureNature : StudyCards.vegefruNature;
            mainCardInfo        = new StudyCardInfo("Природа", "Nature");
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;

        // The id has no space, but the resource path and the second StudyCardInfo argument do:
        // "Natural Phenomenons". The three strings cannot be swapped for one another.
        case "NaturalPhenomenons": //NaturalPhenomenons
            resourcePath        = "Natural Phenomenons";
            isDemoCardset       = !AppInfo.IsFullVersion;
            cardSet             = AppInfo.IsFullVersion ? StudyCards.natureNaturalPhenomenons : StudyCards.vegefruNaturalPhenomenons;
            mainCardInfo        = new StudyCardInfo("Явления Природы", "Natural Phenomenons");
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;

        case "Seasons": //Seasons
            resourcePath        = "Seasons";
            isDemoCardset       = !AppInfo.IsFullVersion;
            cardSet             = AppInfo.IsFullVersion ? StudyCards.natureSeasons : StudyCards.vegefruSeasons;
            mainCardInfo        = new StudyCardInfo("Времена года", "Seasons");
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            // Turns off card shuffling in the exam for this set alone.
            RandomizeCardsOnExam = false;
            break;

        // HUMAN START
        case "Transport": //Transport
            // The plain "Transport" id loads humanTransport in every build and leaves
            // isDemoCardset unchanged. "zTransport" is the separate demo entry, with its own array
            // and auto-start app.
            resourcePath        = "Transport";
            cardSet             = StudyCards.humanTransport;
            mainCardInfo        = new StudyCardInfo("Транспорт", "Transport");
            mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
            break;

        // The human categories choose human* arrays in full builds and trans* arrays otherwise.
        // Unlike the branches above, they do not assign imageCopyright, so mainCardInfo keeps
        // whatever its constructor leaves there.
        case "Instruments":
            resourcePath        = "Instruments";
            isDemoCardset       = !AppInfo.IsFullVersion;
            cardSet             = AppInfo.IsFullVersion ? StudyCards.humanInstruments : StudyCards.transInstruments;
            mainCardInfo        = new StudyCardInfo("Инструменты", "Instruments");
            break;

        case "Professions":
            resourcePath        = "Professions";
            isDemoCardset       = !AppInfo.IsFullVersion;
            cardSet             = AppInfo.IsFullVersion ? StudyCards.humanProfessions : StudyCards.transProfessions;
            mainCardInfo        = new StudyCardInfo("Профессии", "Professions");
            break;

        // This id contains a space and must be passed exactly as "Musical Instruments".
        case "Musical Instruments":
            resourcePath        = "Musical Instruments";
            isDemoCardset       = !AppInfo.IsFullVersion;
            cardSet             = AppInfo.IsFullVersion ? StudyCards.humanMusicalInstruments : StudyCards.transMusicalInstruments;
            mainCardInfo        = new StudyCardInfo("Музыкальные Инструменты", "Musical Instruments");
            break;

        case "Tableware":
            resourcePath        = "Tableware";
            isDemoCardset       = !AppInfo.IsFullVersion;
            cardSet             = AppInfo.IsFullVersion ? StudyCards.humanTableware : StudyCards.transTableware;
            mainCardInfo        = new StudyCardInfo("Посуда", "Tableware");
            break;

        case "Furniture":
            resourcePath        = "Furniture";
            isDemoCardset       = !AppInfo.IsFullVersion;
            cardSet             = AppInfo.IsFullVersion ? StudyCards.humanFurniture : StudyCards.transFurniture;
            mainCardInfo        = new StudyCardInfo("Мебель", "Furniture");
            break;

        case "Clothes":
            resourcePath        = "Clothes";
            isDemoCardset       = !AppInfo.IsFullVersion;
            cardSet             = AppInfo.IsFullVersion ? StudyCards.humanClothesFootwear : StudyCards.transClothesFootwear;
            mainCardInfo        = new StudyCardInfo("Одежда и обувь", "Clothes");
            break;

        case "Buildings":
            resourcePath        = "Buildings";
            isDemoCardset       = !AppInfo.IsFullVersion;
            cardSet             = AppInfo.IsFullVersion ? StudyCards.humanBuildings : StudyCards.transBuildings;
            mainCardInfo        = new StudyCardInfo("Строения", "Buildings");
            break;
        // HUMAN END

        default:
            // An unknown id is logged, then replaced by a default chosen from the running app's
            // AppInfo.Id. For example, "Foo" in an app whose Id is Transport loads the Buildings
            // set, with isDemoCardset equal to !IsFullVersion.
            Debug.Log("CardSetInfo.LoadById: unknown id = " + id);
            switch (AppInfo.Id) {
            // Nature and VegeFruits apps fall back to Fruits, with the same values as the "Fruits"
            // case.
            case AppInfo.ID.Nature:
            case AppInfo.ID.VegeFruits:
                resourcePath        = "Fruits";
                cardSet             = StudyCards.natureFruits;
                mainCardInfo        = new StudyCardInfo("Фрукты", "Fruits");
                mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
                break;

			case AppInfo.ID.HumanWorld:
			case AppInfo.ID.Transport:
				resourcePath        = "Buildings";
				isDemoCardset       = !AppInfo.IsFullVersion;
				cardSet             = AppInfo.IsFullVersion ? StudyCards.humanBuildings : StudyCards.transBuildings;
				mainCardInfo        = new StudyCardInfo("Строения", "Buildings");
				break;

            // Any other AppInfo.Id falls back to forest animals, the same result as the
            // "AnimalsForest" case.
            default:
                resourcePath        = "AnimalsForest";
                cardSet             = AppInfo.IsFullVersion ? StudyCards.animalsForestEx : StudyCards.animalsForest;
                mainCardInfo        = new StudyCardInfo("Животные леса", "animals_forest");
                mainCardInfo.imageCopyright = new CopyrightInfo(String.Empty, String.Empty);
                break;
            }
            break;
        }
        // Reached from every branch, so the method never reports failure.
        return true;
    }
}

/// <summary>
/// A Unity component with no fields; all its work happens once, in Start.
/// </summary>
public class StudyCardsMain : MonoBehaviour 
{
    private void Start()
    {
        // Starts unloading assets that nothing references any more. The returned operation is not
        // kept or awaited, so the next line runs before the unload finishes.
        Resources.UnloadUnusedAssets();
        // Called with true directly after the unload request is issued, on every Start of this
        // component.
        VkApi.GoImmersiveMode(true);
    }
}
