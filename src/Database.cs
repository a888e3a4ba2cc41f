/*
 * Builds the word and picture data for a letter-guessing game at scene start. There are ten
 * numbered albums, and each maps an uppercase Ukrainian word to a Picture holding an image file
 * name and a list of letter buttons. Awake fills every album through addToAlbum, which asks
 * makeButtons for 18 shuffled letters: the word's own letters padded with random letters. It then
 * calls shufflePictures to reorder each album's entries, and only after that sets ready. The
 * static instance field, the albums dictionary and the ready flag are the state this component
 * exposes to other code.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// All data is built once in Awake; the public fields are the only way this component exposes it,
/// and no method here rebuilds or refills the albums afterwards.
/// </summary>
public class Database : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Awake, only when it is still null and no second Database was found; when
    /// Awake returns early it is left untouched.
    /// </summary>
    public static Database instance = null;
    /// <summary>
    /// Starts at 10; nothing in this class reads or changes it.
    /// </summary>
    public int tips = 10;
    /// <summary>
    /// False until Awake has added all ten albums and reordered their pictures; a Database that
    /// returns early from Awake keeps it false and its albums empty.
    /// </summary>
    public bool ready = false;
    /// <summary>
    /// Starts at 0; nothing in this class reads or changes it.
    /// </summary>
    public int tutorialState = 0;
    /// <summary>
    /// Keyed by album number, 1 to 10, the same number passed to that Album's constructor;
    /// Dictionary.Add throws on a repeated key, so each number can be added only once.
    /// </summary>
    public Dictionary<int, Album> albums = new Dictionary<int, Album>();

    /// <summary>
    /// Steps must run in this order: claim instance, fill and register all ten albums, shuffle
    /// their entries, and only then set ready. Moving ready earlier would expose albums that are
    /// still being filled or are in their unshuffled order.
    /// </summary>
    private void Awake()
    {
        // FindObjectsOfType counts this object too, so a length above 1 means at least one other
        // Database exists. In that case this one returns before touching instance, albums or
        // ready, leaving its albums empty and ready false.
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            return;
        }

        // If instance already holds another Database, it is kept and this object still fills its
        // own albums below.
        if (instance == null)
        {
            instance = this;
        }

        //дім і транспорт
        Album home = new Album(1);

        // Each call makes the word the key in the album's pictures and stores the file name and
        // generated buttons with it. A word can appear in several albums, such as МІСТ here and in
        // album 3, because each album has its own collection. Within one album the word is a key
        // and must not repeat.
        addToAlbum(home, "ЛЬВІВ", "lviv");
        addToAlbum(home, "КИЇВ", "kyiv");
        addToAlbum(home, "МЛИН", "mlyn");
        addToAlbum(home, "ГІТАРА", "guitar");
        addToAlbum(home, "ЗАПОРОЖЕЦЬ", "zapor");

        addToAlbum(home, "ВОВК", "wolf");
        // ТЮЛЬПАН is the one word makeButtons gives a fixed, unshuffled button set, and
        // shufflePictures always puts it first in album 1.
        addToAlbum(home, "ТЮЛЬПАН", "tulip");
        addToAlbum(home, "МІСЯЦЬ", "moon");
        addToAlbum(home, "ГЛОБУС", "globe");
        addToAlbum(home, "КАЧКА", "duck");

        addToAlbum(home, "ЧЕРЕШНІ", "chereshni");
        addToAlbum(home, "МАЛИНА", "malina");
        addToAlbum(home, "ХМАРИ", "clouds");
        addToAlbum(home, "СТОУНХЕНДЖ", "stonehenge");
        addToAlbum(home, "ЛЕЛЕКА", "stork");

        addToAlbum(home, "ВЕНЕЦІЯ", "venice");
        addToAlbum(home, "КНУР", "boar");
        addToAlbum(home, "КУЛЬБАБА", "dandelion");
        addToAlbum(home, "БІЛКА", "squirrel");
        addToAlbum(home, "ТРОЯНДИ", "rose");

        addToAlbum(home, "КЕДИ", "sneakers");
        addToAlbum(home, "ЛОНДОН", "london");
        addToAlbum(home, "ЖУК", "beetle");
        addToAlbum(home, "СМОРОДИНА", "currant");
        addToAlbum(home, "МЕТЕЛИК", "butterfly");

        addToAlbum(home, "КУРКА", "hen");
        addToAlbum(home, "РОМАШКА", "daisy");
        addToAlbum(home, "ВІВЦЯ", "sheep");
        addToAlbum(home, "КОКОС", "coconut");
        addToAlbum(home, "ТОРОНТО", "toronto");

        addToAlbum(home, "ПЛЯЖ", "beach");
        addToAlbum(home, "СОНЕЧКО", "ladybug");
        addToAlbum(home, "ЗАМОК", "castle");
        addToAlbum(home, "УСТРИЦІ", "oysters");
        addToAlbum(home, "КІТ", "cat");

        addToAlbum(home, "ЯХТА", "yacht");
        addToAlbum(home, "ЛИСТЯ", "leaves");
        addToAlbum(home, "ПАРАШУТ", "parachute");
        addToAlbum(home, "ТРАМВАЙ", "tram");
        addToAlbum(home, "СФІНКС", "sphinx");

        addToAlbum(home, "ПІЦА", "pizza");
        addToAlbum(home, "ЛІС", "forest");
        addToAlbum(home, "ПЕЛІКАН", "pelican");
        addToAlbum(home, "СНІГОВИК", "snowman");
        addToAlbum(home, "ІТАЛІЯ", "italy");

        addToAlbum(home, "МІСТ", "bridge");
        addToAlbum(home, "ІГУАНА", "iguana");
        addToAlbum(home, "РУЧКА", "pen");
        addToAlbum(home, "БАБУЇН", "baboon");
        addToAlbum(home, "ГОРІХИ", "walnuts");
        
        // Album 1 is registered under key 1 only after all 50 of its entries are added;
        // shufflePictures later replaces its pictures collection, but this Album object stays the
        // one stored here.
        albums.Add(1, home);

        //подорожі і відпочинок
        Album travel = new Album(2);

        // File names are passed to Picture exactly as written and need not match the word; further
        // down, ДОРОГА is stored with the file name "iceland".
        addToAlbum(travel, "БАДМІНТОН", "badminton");
        addToAlbum(travel, "ПАРИЖ", "paris");
        addToAlbum(travel, "КАВА", "coffee");
        addToAlbum(travel, "ШАХИ", "chess");
        addToAlbum(travel, "ОРЕЛ", "eagle");

        addToAlbum(travel, "ФОРТЕПІАНО", "piano");
        addToAlbum(travel, "КРУАСАНИ", "croissants");
        addToAlbum(travel, "ШИНА", "shina");
        addToAlbum(travel, "ПОНІ", "pony");
        addToAlbum(travel, "СОСИСКИ", "sausages");

        addToAlbum(travel, "ХРЕСТ", "cross");
        addToAlbum(travel, "ПРАГА", "prague");
        addToAlbum(travel, "ЦИКАДА", "cicada");
        addToAlbum(travel, "ЖАБА", "frog");
        addToAlbum(travel, "РУКИ", "hands");

        addToAlbum(travel, "КОРОВА", "cow");
        addToAlbum(travel, "СОНЯШНИК", "sunflower");
        addToAlbum(travel, "ЛЕМУР", "lemur");
        addToAlbum(travel, "ПОМІДОР", "tomato");
        addToAlbum(travel, "ВЕДМІДЬ", "bear");

        addToAlbum(travel, "БЕЙСБОЛ", "baseball");
        addToAlbum(travel, "ПАПОРОТЬ", "fern");
        addToAlbum(travel, "ЧАЙКА", "seagull");
        addToAlbum(travel, "СЛОН", "elephant");
        addToAlbum(travel, "МАКАКА", "macaque");

        addToAlbum(travel, "СОВА", "owl");
        addToAlbum(travel, "ЯЙЦЯ", "eggs");
        addToAlbum(travel, "ДРОВА", "wood");
        addToAlbum(travel, "ЧОВЕН", "boat");
        addToAlbum(travel, "ЛІТАК", "plane");

        addToAlbum(travel, "КУХНЯ", "kitchen");
        addToAlbum(travel, "ЛЕВ", "lion");
        addToAlbum(travel, "БУДАПЕШТ", "budapest");
        addToAlbum(travel, "КАКТУС", "cactus");
        addToAlbum(travel, "ВЕСЕЛКА", "rainbow");

        addToAlbum(travel, "ВУЛИКИ", "beehives");
        addToAlbum(travel, "КАМІН", "fireplace");
        addToAlbum(travel, "ЦУКОР", "sugar");
        addToAlbum(travel, "НОСОРІГ", "rhino");
        addToAlbum(travel, "ЛАВА", "lava");

        addToAlbum(travel, "КОАЛА", "koala");
        addToAlbum(travel, "СОЛОМА", "straw");
        addToAlbum(travel, "ДОРОГА", "iceland");
        addToAlbum(travel, "ВОДОСПАД", "waterfall");
        addToAlbum(travel, "ГАЛКА", "jackdaw");

        addToAlbum(travel, "ПАРОМ", "ferry");
        // ЗАХІД appears in albums 2, 4 and 7 with a different file name each time; every album
        // keeps its own pairing, since the word is only unique per album.
        addToAlbum(travel, "ЗАХІД", "the-evening-sun");
        addToAlbum(travel, "ПАВУК", "spider");
        addToAlbum(travel, "КАМЕРА", "camera");
        addToAlbum(travel, "ПАПУГА", "ara");

        addToAlbum(travel, "МУХА", "fly");
        addToAlbum(travel, "ХАЛК", "hulk");
        addToAlbum(travel, "ОЛЕНЬ", "deer");
        addToAlbum(travel, "ДЕЛЬФІНИ", "dolphin");
        addToAlbum(travel, "СЛИМАК", "snail");

        addToAlbum(travel, "ЖОЛУДІ", "oak");
        addToAlbum(travel, "ТРАКТОР", "tractor");
        addToAlbum(travel, "ФЛАМІНГО", "flamingo");
        addToAlbum(travel, "КЕРМО", "mehari");
        addToAlbum(travel, "ЛУВР", "louvre");

        // Album 2 holds 60 entries (twelve groups of five), so album sizes differ and code that
        // uses this data should not assume 50.
        albums.Add(2, travel);

        //спорт і активний відпочинок
        Album active = new Album(3);

        addToAlbum(active, "ЯЩІРКА", "lizard");
        addToAlbum(active, "ШПИНАТ", "spinach");
        addToAlbum(active, "КАРТОПЛЯ", "potato");
        addToAlbum(active, "ГОРОБИНА", "rowan");
        addToAlbum(active, "ДЯТЕЛ", "woodpecker");

        addToAlbum(active, "ЛИС", "fox");
        addToAlbum(active, "РОСОМАХА", "wolverine");
        addToAlbum(active, "КАТЕР", "boot");
        addToAlbum(active, "ЦЕРКВА", "church");
        addToAlbum(active, "АБРИКОСИ", "apricots");

        addToAlbum(active, "ГЕПАРД", "cheetah");
        addToAlbum(active, "БАБКА", "dragonfly");
        addToAlbum(active, "ОГІРКИ", "cucumbers");
        addToAlbum(active, "ЄВРО", "euro");
        addToAlbum(active, "ВИНО", "wine");

        addToAlbum(active, "КАМІНЬ", "stone");
        addToAlbum(active, "КАПУЦИН", "capuchin");
        addToAlbum(active, "БАСКЕТБОЛ", "basketball");
        addToAlbum(active, "ЧАСНИК", "onions");
        addToAlbum(active, "ВОЛОШКА", "cornflower");

        addToAlbum(active, "ЛАВКА", "bench");
        // Same word and file name as in album 1; the two entries are separate Picture objects with
        // separately generated buttons.
        addToAlbum(active, "МІСТ", "bridge");
        addToAlbum(active, "ЧЕРЕПИЦЯ", "roof");
        addToAlbum(active, "ВЕСЕЛКА", "rainbow");
        addToAlbum(active, "ЄРУСАЛИМ", "jerusalem");

        addToAlbum(active, "ФІАТ", "fiat");
        addToAlbum(active, "ШОЛОМ", "helmet");
        addToAlbum(active, "ЧЕРЕПАХИ", "turtles");
        addToAlbum(active, "ГДАНСЬК", "gdansk");
        addToAlbum(active, "ПІРС", "pier");

        addToAlbum(active, "БІБЛІЯ", "bible");
        addToAlbum(active, "КОАЛА", "koala");
        addToAlbum(active, "ЛАНЦЮГ", "string");
        addToAlbum(active, "СКУТЕР", "scooter");
        addToAlbum(active, "ПАВУК", "spider");

        addToAlbum(active, "АРАХІС", "peanuts");
        addToAlbum(active, "КОВБАСА", "food");
        addToAlbum(active, "РАВЛИК", "shell");
        addToAlbum(active, "СОКИРА", "axe");
        addToAlbum(active, "ПАВУТИНА", "cobweb");

        addToAlbum(active, "ГІДРАНТ", "hydrant");
        addToAlbum(active, "ЧІПСИ", "snack");
        addToAlbum(active, "ЧИЛІ", "chilli");
        addToAlbum(active, "СКОРПІОН", "scorpion");
        addToAlbum(active, "ВОДОСПАД", "waterfall");

        addToAlbum(active, "ДАРТС", "target");
        addToAlbum(active, "ПУСТЕЛЯ", "sand");
        addToAlbum(active, "ПАРУС", "sail");
        addToAlbum(active, "БАЛЕТ", "vintage");
        addToAlbum(active, "АМСТЕРДАМ", "amsterdam");

        addToAlbum(active, "ФУТБОЛ", "football");
        addToAlbum(active, "БАСЕЙН", "pool");
        addToAlbum(active, "БУЛЬДОЗЕР", "excavators");
        addToAlbum(active, "ВИДРА", "otter");
        addToAlbum(active, "КЕНГУРУ", "kangaroo");

        addToAlbum(active, "ОЖИНА", "blackberries");
        addToAlbum(active, "РИСЬ", "lynx");
        addToAlbum(active, "КОЛІЗЕЙ", "roman");
        addToAlbum(active, "МАК", "poppy");
        addToAlbum(active, "ПІСОК", "toys");

        // Registered under 3, matching the number given to its constructor.
        albums.Add(3, active);

        //сюжетна фотографія
        Album story = new Album(4);

        // Words of different lengths get different amounts of random padding in makeButtons, but
        // every button list still has 18 letters.
        addToAlbum(story, "ЗАХІД", "sundown");
        addToAlbum(story, "КОСМЕТИКА", "cosmetics");
        addToAlbum(story, "ПАЛЬМА", "palm");
        addToAlbum(story, "ГОРИ", "natural");
        addToAlbum(story, "КРАКІВ", "wawel");

        addToAlbum(story, "КАВУН", "watermelon");
        addToAlbum(story, "ВИНО", "wine");
        addToAlbum(story, "ДИНЯ", "melon");
        addToAlbum(story, "ПІЦА", "pizza");
        addToAlbum(story, "ВОГОНЬ", "fire");

        addToAlbum(story, "ДИВАН", "couch");
        addToAlbum(story, "ДРОВА", "firewood");
        addToAlbum(story, "ЛІЛІЯ", "lily");
        addToAlbum(story, "ЛОБСТЕР", "lobster");
        addToAlbum(story, "МОНОПОЛІЯ", "play");

        addToAlbum(story, "ПІВЕНЬ", "rooster");
        addToAlbum(story, "СІНО", "hay");
        addToAlbum(story, "МУХОМОР", "fly");
        addToAlbum(story, "ГАРБУЗИ", "pumpkins");
        addToAlbum(story, "КУЛАКИ", "hands");

        addToAlbum(story, "КНИГА", "book");
        addToAlbum(story, "КАШТАНИ", "chestnut");
        addToAlbum(story, "СМІТТЯ", "waste");
        addToAlbum(story, "ДОРОГА", "autostrade");
        addToAlbum(story, "ТЕСЛА", "tesla");

        addToAlbum(story, "ЗОЛОТО", "gold");
        addToAlbum(story, "МІСТ", "bridge");
        addToAlbum(story, "КРИКЕТ", "cricket");
        addToAlbum(story, "ФЛЕШКА", "usb");
        addToAlbum(story, "МАРАФОН", "marathon");

        addToAlbum(story, "ЧАЙ", "tea");
        addToAlbum(story, "АКУЛА", "shark");
        addToAlbum(story, "НАСІННЯ", "seeds");
        addToAlbum(story, "МЕД", "honey");
        addToAlbum(story, "РАЛЛІ", "rally");

        addToAlbum(story, "ШАНХАЙ", "shanghai");
        addToAlbum(story, "ЛЮК", "hole");
        addToAlbum(story, "ТЕЛЕСКОП", "telescope");
        addToAlbum(story, "ДЗЕРКАЛО", "mirror");
        addToAlbum(story, "ПЕРЕХІД", "traffic");

        addToAlbum(story, "БЕГЕМОТ", "hippo");
        addToAlbum(story, "СЛІД", "footprint");
        addToAlbum(story, "БУРГЕРИ", "burger");
        addToAlbum(story, "ТЕЛЕФОН", "phone");
        addToAlbum(story, "ПЕЖО", "peugeot");

        addToAlbum(story, "ТОРТ", "cake");
        addToAlbum(story, "СЕРФІНГ", "surfing");
        addToAlbum(story, "БЕНТЛІ", "bentley");
        addToAlbum(story, "ЛАМПА", "bulb");
        addToAlbum(story, "ЦИБУЛЯ", "onion");

        // Registered under 4 after all its entries are in, so shufflePictures sees the full set.
        albums.Add(4, story);

        //різні речі
        Album things = new Album(5);

        addToAlbum(things, "БЛИСКАВКА", "thunder");
        addToAlbum(things, "КАВА", "coffee");
        addToAlbum(things, "ГОЛЬФ", "golf");
        addToAlbum(things, "ПОМАДА", "lipstick");
        addToAlbum(things, "МОЛОТОК", "hammer");

        addToAlbum(things, "МАЯК", "lighthouse");
        addToAlbum(things, "СПЕЦІЇ", "spices");
        addToAlbum(things, "КРОСВОРД", "crossword");
        addToAlbum(things, "ФОНТАН", "fontain");
        addToAlbum(things, "КРАН", "crane");

        addToAlbum(things, "АНАНАС", "pineapple");
        addToAlbum(things, "КАВУН", "watermelon");
        addToAlbum(things, "КРАБ", "cancer");
        addToAlbum(things, "СТЕПЛЕР", "stapler");
        addToAlbum(things, "ФЛОРЕНЦІЯ", "florence");

        addToAlbum(things, "АУДІ", "audi");
        addToAlbum(things, "ГОРІХИ", "nuts");
        addToAlbum(things, "МУРАХА", "ant");
        addToAlbum(things, "КОМПАС", "compass");
        addToAlbum(things, "БЛОКНОТ", "notepad");

        addToAlbum(things, "СМАРТ", "smart");
        addToAlbum(things, "КАПІТОЛІЙ", "capitol");
        addToAlbum(things, "ЗНАК", "sign");
        addToAlbum(things, "НЕМОВЛЯ", "baby");
        addToAlbum(things, "ЛОСОСЬ", "salmon");

        addToAlbum(things, "ВЕРТОЛІТ", "helicopter");
        addToAlbum(things, "ВЕГАС", "vegas");
        addToAlbum(things, "ТУНЕЛЬ", "tunnel");
        addToAlbum(things, "ДЗЕРКАЛО", "mirror");
        addToAlbum(things, "ЛОКОМОТИВ", "train");

        addToAlbum(things, "СИР", "cheese");
        addToAlbum(things, "КАМЕРА", "cam");
        addToAlbum(things, "КАПУСТЯНКА", "medvedka");
        addToAlbum(things, "РЕНО", "renault");
        addToAlbum(things, "ШОКОЛАД", "chocolate");

        addToAlbum(things, "КНИГА", "book");
        addToAlbum(things, "ВАТИКАН", "vatican");
        addToAlbum(things, "МЕДУЗИ", "jellyfish");
        addToAlbum(things, "ГОЙДАЛКА", "swing");
        addToAlbum(things, "МЛИНЦІ", "pancake");

        addToAlbum(things, "МІДІЇ", "mussels");
        addToAlbum(things, "ШАМПАНСЬКЕ", "champagne");
        addToAlbum(things, "ДІАМАНТ", "diamond");
        addToAlbum(things, "ВЗУТТЯ", "shoe");
        addToAlbum(things, "ГИРІ", "dumbbells");

        addToAlbum(things, "КАРТОПЛЯ", "potatoes");
        addToAlbum(things, "ЧАСНИК", "garlic");
        addToAlbum(things, "ПЕЧИВО", "cookie");
        addToAlbum(things, "РОСА", "grass");
        addToAlbum(things, "ВЕРБЛЮД", "camel");

        addToAlbum(things, "ЛИСИЦЯ", "fox");
        addToAlbum(things, "ТРАМВАЙ", "tram");
        addToAlbum(things, "КОШИКИ", "wicker");
        addToAlbum(things, "БУЛЬБАШКА", "bubble");
        addToAlbum(things, "КОКОС", "coconut");

        addToAlbum(things, "ОЛИВКИ", "olives");
        addToAlbum(things, "ХЛІБ", "bread");
        addToAlbum(things, "БДЖОЛИ", "bees");
        addToAlbum(things, "КАПЕЛЮХ", "hat");
        addToAlbum(things, "ШКАРПЕТКИ", "socks");

        // Album 5 holds 60 entries; КАВА, КАВУН and other words here also appear in other albums
        // without conflict.
        albums.Add(5, things);

        //порівняння
        Album compare = new Album(6);

        addToAlbum(compare, "ЧІПСИ", "chips");
        addToAlbum(compare, "ЧОРНОБРИВЦІ", "marigold");
        addToAlbum(compare, "ГРАНАТ", "granate");
        addToAlbum(compare, "КРІСЛА", "chairs");
        addToAlbum(compare, "ГОРИ", "mountains");

        addToAlbum(compare, "ГУСЕНИЦЯ", "insect");
        addToAlbum(compare, "ХОВРАХ", "gopher");
        addToAlbum(compare, "КУКУРУДЗА", "corn");
        addToAlbum(compare, "ЛІЖКО", "bed");
        addToAlbum(compare, "СУШІ", "sushi");

        addToAlbum(compare, "ВИНОГРАД", "berry");
        addToAlbum(compare, "КАРУСЕЛЬ", "carousel");
        addToAlbum(compare, "ОЛІЯ", "oil");
        addToAlbum(compare, "ДИРИЖАБЛЬ", "airship");
        addToAlbum(compare, "ПАЛЬМИ", "palm");

        addToAlbum(compare, "КАЛЬКУЛЯТОР", "calculator");
        addToAlbum(compare, "ВЕЛОСИПЕД", "bike");
        addToAlbum(compare, "МАПА", "map");
        addToAlbum(compare, "ТІСТО", "baking");
        addToAlbum(compare, "МОРОЗИВО", "icecream");

        addToAlbum(compare, "КОРОВА", "cow");
        addToAlbum(compare, "ВІТРЯК", "windmill");
        addToAlbum(compare, "РИНОК", "market");
        addToAlbum(compare, "СНІДАНОК", "breakfast");
        addToAlbum(compare, "МЕТРО", "metro");

        addToAlbum(compare, "ПЛЯЖ", "beach");
        addToAlbum(compare, "КОРИЦЯ", "cinnamon");
        addToAlbum(compare, "СУМКА", "satchel");
        addToAlbum(compare, "ОКУЛЯРИ", "glasses");
        addToAlbum(compare, "ОЛІВЦІ", "pencils");

        addToAlbum(compare, "ЕСКАЛАТОР", "escalator");
        addToAlbum(compare, "НЕБО", "sky");
        addToAlbum(compare, "КАЛЮЖА", "mire");
        addToAlbum(compare, "ТРАВА", "green");
        addToAlbum(compare, "КВІТИ", "flowers");

        addToAlbum(compare, "КОНЦЕРТ", "concert");
        addToAlbum(compare, "БАРАБАНИ", "drums");
        addToAlbum(compare, "ФЕЄРВЕРК", "fireworks");
        addToAlbum(compare, "ЖОРЖИНИ", "dahlia");
        addToAlbum(compare, "КЛОУН", "clown");

        addToAlbum(compare, "АЙСТРИ", "asters");
        addToAlbum(compare, "ПАВУТИНА", "cobweb");
        addToAlbum(compare, "КАНАТ", "rope");
        addToAlbum(compare, "ТОРТ", "cake");
        addToAlbum(compare, "МЕРСЕДЕС", "mercedes");

        addToAlbum(compare, "ГАЗЕТА", "newspaper");
        addToAlbum(compare, "КАКТУС", "cactus");
        addToAlbum(compare, "КРОПИВА", "nettle");
        addToAlbum(compare, "ІМБИР", "ginger");
        addToAlbum(compare, "АЕРОПОРТ", "mas");

        // Registered under 6; the album numbers so far run 1 to 6 with no gaps.
        albums.Add(6, compare);

        // Albums 7 to 10 follow the same steps: construct with the number, add entries, then
        // register under that same number.
        Album find = new Album(7);

        addToAlbum(find, "ОЗЕРО", "lake");
        addToAlbum(find, "ШИШКА", "cone");
        addToAlbum(find, "ПІТОН", "python");
        addToAlbum(find, "ТУМАН", "fog");
        addToAlbum(find, "ЗАХІД", "sunset");

        addToAlbum(find, "ФАРА", "fara");
        addToAlbum(find, "МАЯК", "lighthouse");
        addToAlbum(find, "ТОРТ", "cake");
        addToAlbum(find, "ТУКАН", "tucan");
        addToAlbum(find, "ЇЖАК", "hedgehog");

        addToAlbum(find, "РОМАШКИ", "white");
        addToAlbum(find, "ГУЛЯШ", "goulash");
        addToAlbum(find, "КІТ", "cat");
        addToAlbum(find, "ДУБ", "oak");
        addToAlbum(find, "ПІРАТИ", "pirates");

        addToAlbum(find, "ЛАПА", "paw");
        addToAlbum(find, "МАТЕМАТИКА", "mathematics");
        addToAlbum(find, "БОГОМОЛ", "mantis");
        addToAlbum(find, "ШИПШИНА", "rosehip");
        addToAlbum(find, "КАКТУС", "cactus");

        addToAlbum(find, "ФАБРИКА", "factory");
        addToAlbum(find, "КОМПАС", "compass");
        addToAlbum(find, "ГОРОБЕЦЬ", "sparrow");
        addToAlbum(find, "ОБРУЧКИ", "rings");
        addToAlbum(find, "ПАВУТИНА", "cobweb");

        addToAlbum(find, "БАГАЖ", "baggage");
        addToAlbum(find, "ІКРА", "caviar");
        addToAlbum(find, "КИТ", "whale");
        addToAlbum(find, "ПАЛЬМА", "palm");
        addToAlbum(find, "ХВИЛЯ", "wave");

        addToAlbum(find, "НАРУЧНИКИ", "handcuffs");
        addToAlbum(find, "ОБСЕРВАТОРІЯ", "observatory");
        addToAlbum(find, "ПУГОЛОВОК", "tadpole");
        // The file name is stored as given, even when it is a short form rather than the full
        // word.
        addToAlbum(find, "САКСОФОН", "sax");
        addToAlbum(find, "ДЗВОНИ", "bells");

        addToAlbum(find, "ПАПАЯ", "papaya");
        addToAlbum(find, "БАБАКИ", "marmots");
        addToAlbum(find, "ТУНЕЛЬ", "tunnel");
        addToAlbum(find, "ЛАСТИ", "flippers");
        addToAlbum(find, "КОРІННЯ", "root");

        addToAlbum(find, "СКЕЛЯ", "rock");
        addToAlbum(find, "ДВИГУН", "engine");
        addToAlbum(find, "БАСЕЙН", "pool");
        addToAlbum(find, "ГАРБУЗ", "pumpkin");
        addToAlbum(find, "СОВА", "owl");

        addToAlbum(find, "РІКА", "river");
        addToAlbum(find, "ОМАР", "lobster");
        addToAlbum(find, "САЛАТ", "salad");
        addToAlbum(find, "АКОРДЕОН", "accordion");
        addToAlbum(find, "БУЛЬБАШКА", "bubble");

        addToAlbum(find, "РЕСТОРАН", "restaurant");
        addToAlbum(find, "ЛОСОСЬ", "salmon");
        addToAlbum(find, "ГРИЛЬ", "grill");
        addToAlbum(find, "ЛІЖКО", "bed");
        addToAlbum(find, "РУЧКА", "pen");

        addToAlbum(find, "КОЛОСОК", "ear");
        addToAlbum(find, "РИНОК", "market");
        addToAlbum(find, "ВЕЛОСИПЕД", "bicycle");
        addToAlbum(find, "МОРОЗИВО", "icecream");
        addToAlbum(find, "КРІСЛО", "chair");
        // Album 7 holds 60 entries and is registered right after its last one is added.
        albums.Add(7, find);

        Album game = new Album(8);

        addToAlbum(game, "ШОСЕ", "highway");
        addToAlbum(game, "КАРТИ", "cards");
        addToAlbum(game, "ДОШКА", "blackboard");
        addToAlbum(game, "ПІДЙОМНИК", "lift");
        addToAlbum(game, "МАРАКУЯ", "passion");

        addToAlbum(game, "МАКИ", "poppy");
        addToAlbum(game, "САРДИНИ", "sardines");
        addToAlbum(game, "ШАСІ", "gear");
        addToAlbum(game, "МОТОКРОС", "motocross");
        addToAlbum(game, "ЗАМОК", "lock");

        addToAlbum(game, "СПРЕЙ", "spray");
        addToAlbum(game, "КРАН", "crane");
        addToAlbum(game, "БІЛКА", "squirrel");
        addToAlbum(game, "РЮКЗАКИ", "backpacks");
        addToAlbum(game, "КОНОПЛЯ", "cannabis");

        addToAlbum(game, "МЕТРО", "subway");
        addToAlbum(game, "РЕДИСКА", "radish");
        addToAlbum(game, "КОНЮШИНА", "clover");
        addToAlbum(game, "ГУСЕНИЦЯ", "caterpillar");
        addToAlbum(game, "АГАВА", "agave");

        addToAlbum(game, "ГОЛУБ", "dove");
        addToAlbum(game, "ЛИМОНАД", "lemonade");
        addToAlbum(game, "КАЛЕНДАР", "calendar");
        addToAlbum(game, "ЛЕГО", "lego");
        addToAlbum(game, "КОНИК", "seahorse");

        addToAlbum(game, "КРИЛО", "wing");
        addToAlbum(game, "ЦВЯХ", "nail");
        addToAlbum(game, "АРФА", "harp");
        addToAlbum(game, "ЯЩІРКА", "lizard");
        addToAlbum(game, "ВИНОГРАДНИК", "vineyard");

        addToAlbum(game, "ВОДОСПАД", "waterfall");
        addToAlbum(game, "СТАДІОН", "stadium");
        addToAlbum(game, "КРОЛИК", "rabbit");
        addToAlbum(game, "КАРУСЕЛЬ", "carousel");
        addToAlbum(game, "ВАТА", "cotton");

        addToAlbum(game, "БІБЛІОТЕКА", "library");
        addToAlbum(game, "КОШИК", "basket");
        addToAlbum(game, "ГРАНАТ", "granate");
        addToAlbum(game, "КУЛАК", "hand");
        addToAlbum(game, "СМІТНИК", "trash");

        addToAlbum(game, "СІТКА", "fence");
        addToAlbum(game, "ДЕЛЬФІН", "dolphin");
        addToAlbum(game, "БАТУТ", "batut");
        addToAlbum(game, "СХОДИ", "stairs");
        addToAlbum(game, "ТІСТО", "cooking");

        addToAlbum(game, "КІВІ", "kiwi");
        addToAlbum(game, "ДИСК", "cd");
        addToAlbum(game, "РАКЕТА", "rocket");
        addToAlbum(game, "САТУРН", "saturn");
        addToAlbum(game, "ГАЛАКТИКА", "galaxy");

        // Registered under 8 with 50 entries.
        albums.Add(8, game);

        Album many = new Album(9);
        addToAlbum(many, "ШАМПАНСЬКЕ", "champagne");
        addToAlbum(many, "ЖНИВА", "harvest");
        addToAlbum(many, "КОРОП", "carp");
        addToAlbum(many, "МЕДУЗА", "jellyfish");
        addToAlbum(many, "ОЧЕРЕТ", "reed");

        addToAlbum(many, "ІНСТРУМЕНТИ", "tools");
        addToAlbum(many, "ВОСЬМИНІГ", "octopus");
        addToAlbum(many, "ВОДОСПАД", "waterfall");
        addToAlbum(many, "КУХНЯ", "kitchen");
        addToAlbum(many, "ДИСКОТЕКА", "disco");

        addToAlbum(many, "ТУМАН", "fog");
        addToAlbum(many, "РИНОК", "market");
        addToAlbum(many, "ЗУБОЧИСТКИ", "toothpick");
        addToAlbum(many, "ГРИБ", "mushroom");
        addToAlbum(many, "БАБАК", "marmot");

        // As with other entries, the button letters come from the word, so ХРИЗАНТЕМИ yields 10
        // word letters and 8 random ones regardless of the file name.
        addToAlbum(many, "ХРИЗАНТЕМИ", "flowers");
        addToAlbum(many, "КОРОЗІЯ", "corroded");
        addToAlbum(many, "МУХА", "fly");
        addToAlbum(many, "ТЮЛЕНІ", "seals");
        addToAlbum(many, "УДАВ", "boa");

        addToAlbum(many, "ЖИРАФА", "girraf");
        addToAlbum(many, "СКУТЕР", "scooter");
        addToAlbum(many, "ПЕЧИВО", "cookie");
        addToAlbum(many, "ЛУСКУНЧИК", "christmas");
        addToAlbum(many, "ГНОМИ", "dwarfs");

        addToAlbum(many, "КОВАДЛО", "anvil");
        addToAlbum(many, "КАПЛЯ", "drop");
        addToAlbum(many, "РОДЕО", "rodeo");
        addToAlbum(many, "СУМКА", "bag");
        addToAlbum(many, "КОНЦЕРТ", "concert");

        addToAlbum(many, "ЛЮК", "cover");
        addToAlbum(many, "ЧОБОТИ", "boots");
        addToAlbum(many, "РАДІО", "radio");
        addToAlbum(many, "ДЕЛЬФІН", "dolphin");
        addToAlbum(many, "ГІЄНА", "hyena");

        addToAlbum(many, "ТАБЛЕТКИ", "medications");
        addToAlbum(many, "ЛЕБІДЬ", "swan");
        addToAlbum(many, "ФОТОГРАФІЇ", "photo");
        addToAlbum(many, "МОРКВА", "carrots");
        addToAlbum(many, "БУРЯК", "beetroot");

        addToAlbum(many, "КРОКОДИЛ", "crocodile");
        addToAlbum(many, "ОЖИНА", "blackberry");
        addToAlbum(many, "ВЕРБА", "willow");
        addToAlbum(many, "КЛАРНЕТ", "clarinet");
        addToAlbum(many, "ВІДБИТОК", "fingerprint");

        addToAlbum(many, "КРУАСАН", "croissant");
        addToAlbum(many, "САУНА", "sauna");
        addToAlbum(many, "МАСКИ", "masks");
        addToAlbum(many, "ПАРИЖ", "paris");
        addToAlbum(many, "СІРНИКИ", "matchbox");


        // Registered under 9 with 50 entries.
        albums.Add(9, many);

        // Despite its variable name, this album contains short words too, such as БИК; makeButtons
        // pads them the same way as any other word.
        Album long_words = new Album(10);
        addToAlbum(long_words, "ХІНКАЛІ", "dumplings");
        addToAlbum(long_words, "САДЖАНЦІ", "seedlings");
        addToAlbum(long_words, "НОСОРОГИ", "rhinos");
        addToAlbum(long_words, "КОМПАС", "compass");
        addToAlbum(long_words, "РУЛЕТКА", "roulette");

        addToAlbum(long_words, "МОЛОТОК", "hammer");
        addToAlbum(long_words, "ШКАТУЛКА", "box");
        addToAlbum(long_words, "МОЗАЇКА", "mosaic");
        addToAlbum(long_words, "КУСАЧКИ", "pliers");
        addToAlbum(long_words, "ГОЛЬФ", "golf");

        addToAlbum(long_words, "ПРИЩЕПКИ", "spins");
        addToAlbum(long_words, "КУЛЬКИ", "balloons");
        addToAlbum(long_words, "ВІТРАЖ", "stained");
        addToAlbum(long_words, "ЦЕРКВА", "church");
        addToAlbum(long_words, "БАСЕЙН", "pool");

        addToAlbum(long_words, "ПЛЯЖ", "beach");
        addToAlbum(long_words, "БИК", "bull");
        addToAlbum(long_words, "МАНДАРИНИ", "mandarins");
        addToAlbum(long_words, "КЕНГУРУ", "kangaroo");
        addToAlbum(long_words, "ПОЖЕЖА", "fire");

        addToAlbum(long_words, "ВІКНО", "window");
        addToAlbum(long_words, "РОЗМІТКА", "marking");
        addToAlbum(long_words, "ПЛАТФОРМА", "platform");
        addToAlbum(long_words, "ОБРУЧКИ", "rings");
        addToAlbum(long_words, "ЧЕРЕПАХА", "tortoise");

        addToAlbum(long_words, "ОРАНГУТАН", "orangutan");
        addToAlbum(long_words, "ПИВО", "beer");
        addToAlbum(long_words, "РАКЕТА", "missile");
        addToAlbum(long_words, "ВАРШАВА", "warsaw");
        addToAlbum(long_words, "ЯКІР", "anchor");

        addToAlbum(long_words, "СНІГОВИК", "snowman");
        addToAlbum(long_words, "ЖУРНАЛИ", "magazines");
        addToAlbum(long_words, "ВІЇ", "eye");
        addToAlbum(long_words, "ПШЕНИЦЯ", "wheats");
        addToAlbum(long_words, "ТРАМВАЙ", "tram");

        addToAlbum(long_words, "ОСЕТЕР", "fish");
        addToAlbum(long_words, "ФІШКИ", "chips");
        addToAlbum(long_words, "ЛАЙМ", "lime");
        addToAlbum(long_words, "ВАТИКАН", "vatican");
        addToAlbum(long_words, "ФУНІКУЛЕР", "elevator");

        addToAlbum(long_words, "МЕТРО", "metro");
        addToAlbum(long_words, "ЛАВАНДА", "lavender");
        addToAlbum(long_words, "БАРАБАНИ", "drums");
        addToAlbum(long_words, "ЗАМОК", "castle");
        addToAlbum(long_words, "ПЛАНЕР", "glider");

        addToAlbum(long_words, "КРЕВЕТКИ", "shrimps");
        addToAlbum(long_words, "ХЛІБ", "bread");
        addToAlbum(long_words, "ХУРМА", "khaki");
        addToAlbum(long_words, "ЛЕГО", "lego");
        addToAlbum(long_words, "ПІДКОВА", "horseshoe");


        // Album 10 is the last one registered; shufflePictures only visits albums already in the
        // dictionary, so any album added after the next call would keep its insertion order.
        albums.Add(10, long_words);

        // Runs once, after all ten albums exist, reordering each album's entries; it must come
        // before ready is set.
        shufflePictures();
        // From here on the albums dictionary is fully built and shuffled.
        ready = true;
    }

    /// <summary>
    /// Builds the button list from the word itself, not the file name, and stores it with the file
    /// name under the word as key; adding the same word twice to one album makes Add throw.
    /// </summary>
    private void addToAlbum(Album a, string word, string fileName)
    {
        a.pictures.Add(word, new Picture(fileName, makeButtons(word)));
    }

    /// <summary>
    /// Returns 18 letters for the word's buttons: every letter of the word, in its order of
    /// occurrence, plus random letters up to 18, then shuffled. For КІТ that is 3 word letters and
    /// 15 random ones. Because random letters can repeat word letters, a letter may appear more
    /// than once.
    /// </summary>
    private List<char> makeButtons(string word)
    {
        // Collects the buttons in order before the final shuffle.
        List<char> optns = new List<char>();

        // This word bypasses the random path and gets a hand-written list of 18 letters. The list
        // contains every letter of ТЮЛЬПАН, plus О twice, and is returned without shuffling, so
        // its buttons are identical on every run.
        if (word == "ТЮЛЬПАН")
        {
            optns.Add('А'); //1
            optns.Add('Т');
            optns.Add('Л');
            optns.Add('О');
            optns.Add('Ф');
            optns.Add('Щ');
            optns.Add('Ю');

            optns.Add('Д'); //2
            optns.Add('Ц');
            optns.Add('К');
            optns.Add('Ь');
            optns.Add('З');
            optns.Add('П');
            optns.Add('Н');
            optns.Add('М');
            optns.Add('О');
            optns.Add('Г');
            optns.Add('В');
            // Returned early so the shuffle at the end of the method never reorders this fixed
            // list.
            return optns;
        }

        // Pool for the random padding letters: 32 uppercase letters. Each is equally likely, so a
        // padding letter can match one already in the word.
        string alphabet = "АБВГДЕЄЖЗИІЇЙКЛМНОПРСТУФХЦЧШЩЬЮЯ";
        // The word's characters go in first, so every letter needed to spell the word is
        // guaranteed to be among the buttons.
        char[] wordChars = word.ToCharArray();

        for (int i = 0; i < wordChars.Length; i++)
        {
            optns.Add(wordChars[i]);
        }

        // Padding needed to reach 18 buttons. ОБСЕРВАТОРІЯ has 12 letters, giving 6 random ones. A
        // word of 18 letters or more gives zero or a negative count, the padding loop does not
        // run, and the list holds only the word's letters.
        int count = 18 - wordChars.Length;

        for (int i = 0; i < count; i++)
        {
            // The int overload of Random.Range excludes its upper bound, so the index runs from 0
            // to alphabet.Length − 1 and never goes past the end of the string.
            char randomChar = alphabet[UnityEngine.Random.Range(0, alphabet.Length)];

            optns.Add(randomChar);
        }

        // Shuffles in place so the word's letters are not grouped at the front; the same list
        // object is returned.
        shuffleCharList(optns);
        return optns;
    }

    /// <summary>
    /// In-place Fisher–Yates shuffle: at each position i it swaps in an element chosen from i to
    /// the end, so every ordering is equally likely. An empty or one-element list is left
    /// unchanged.
    /// </summary>
    private void shuffleCharList(List<char> lst)
    {
        for (int i = 0; i < lst.Count; i++)
        {
            char tmp = lst[i];
            // The int Range excludes Count, so the pick lies in i to Count − 1; picking i itself
            // leaves that element where it is, which the uniform shuffle needs.
            int randomIndex = UnityEngine.Random.Range(i, lst.Count);
            lst[i] = lst[randomIndex];
            lst[randomIndex] = tmp;
        }
    }

    /// <summary>
    /// Same in-place Fisher–Yates algorithm as shuffleCharList, applied to the word keys that
    /// shufflePictures reorders.
    /// </summary>
    private void shuffleStringList(List<string> lst)
    {
        for (int i = 0; i < lst.Count; i++)
        {
            string tmp = lst[i];
            int randomIndex = UnityEngine.Random.Range(i, lst.Count);
            lst[i] = lst[randomIndex];
            lst[randomIndex] = tmp;
        }
    }

    /// <summary>
    /// Gives each album's entries a new random order by rebuilding its pictures collection from
    /// shuffled keys. Album 1 is handled differently so that ТЮЛЬПАН always comes first.
    /// </summary>
    private void shufflePictures()
    {
        // The loop only replaces a field on each Album object and never adds or removes albums
        // keys. This keeps the enumeration of albums.Keys valid while it runs.
        foreach(int key in albums.Keys)
        {
            // Copies the keys into a list, because the shuffle needs index-based swaps.
            List<string> keys = new List<string>();
            foreach (string key2 in albums[key].pictures.Keys)
            {
                keys.Add(key2);
            }
            // After this, keys holds the same words in random order; the Picture objects
            // themselves are untouched.
            shuffleStringList(keys);

            // A new dictionary that only ever receives additions, so enumerating it follows the
            // order in which words are added below.
            Dictionary<string, Picture> shuffled_pics = new Dictionary<string, Picture>();

            // In album 1, ТЮЛЬПАН is inserted before any shuffled key, so it is always the first
            // entry there.
            if(key == 1)
            {
                shuffled_pics.Add("ТЮЛЬПАН", albums[key].pictures["ТЮЛЬПАН"]);
            }

            // Adds the remaining words in shuffled order, looking each one up in the album's
            // current collection before it is replaced.
            foreach (string newKey in keys)
            {
                // Skipping ТЮЛЬПАН prevents a second Add of the key already inserted for album 1,
                // which would throw. For the other albums every key passes, since only album 1
                // contains this word.
                if(newKey != "ТЮЛЬПАН")
                    shuffled_pics.Add(newKey, albums[key].pictures[newKey]);
            }
            // Swaps in the reordered collection; it holds the same words and Picture objects as
            // before, only in a new order.
            albums[key].pictures = shuffled_pics;

        }
    }
}
