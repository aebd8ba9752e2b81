/*
 * Sets the Name of every brake, motor encoder, shaft, oil seal, connector, drive model, accessory
 * and motor family to the text that the Names table holds for that item's NameID. The column is
 * chosen by the current culture. A single switch on CultureInfo.CurrentCulture.Name picks one
 * language branch. Each branch walks the eight collections in the same order with the same lookup:
 * start from "?", look for a Names row with an equal NameID, and copy that row's column into Name.
 * Motor families always take the English column, and NameID 70 and 71 get a fixed label.
 */
using System.Linq;

using Calmerix.DataBase;

namespace Calmerix.ViewModels
{
    public partial class MainWindowViewModel : BaseViewModel
    {
        /// <summary>
        /// Writes the localized text into the existing item objects instead of building new lists,
        /// so anything holding references to Brakes, MotorEncoders and the other collections sees
        /// the new Name values. Nothing is returned, and no item is added or removed. No branch
        /// reads the current Name, so every call rebuilds all names from Names alone. Calling it
        /// twice for the same culture gives the same result, and calling it after the culture
        /// changes overwrites every name. Names and the eight collections must already be filled.
        /// </summary>
        private void LocalizeNamesDatabase()
        {
            // There is one scratch variable per collection. Each is set to "?" at the top of every
            // iteration, so text found for one item never carries over to a later item that has no
            // matching row.
            string name;
            string name_ENCODER;
            string name_SHAFT;
            string name_OILSEAL;
            string name_CONNECTOR;
            // name_DRIVES serves the drive-model loop, whose loop variable is named _s just like
            // the shaft loop's.
            string name_DRIVES;
            string name_ACCESSORY;
            // name_FAMILY takes its text from the English column in every branch, never from the
            // column of the selected language.
            string name_FAMILY;
            // The culture name is compared exactly and case-sensitively against the listed tags,
            // and only one branch runs. Any culture whose Name is not listed lands in the default
            // English branch, even when its language has a column in Names.
            switch (System.Globalization.CultureInfo.CurrentCulture.Name)
            {
                // This Spanish branch runs for es-ES only, so es-MX, es-AR and other Spanish
                // cultures get English. Brakes, encoders, shafts, oil seals, connectors, drive
                // models and accessories read the Spanish column. Motor families read English.
                case "es-ES":   //SPANISH
                    {
                        // Example: a brake with NameID 12 and a Names row with NameID 12 and
                        // Spanish "S" ends with Name "S". A brake whose NameID appears in no row
                        // ends with "?".
                        foreach (databaseBrake _b in Brakes)
                        {
                            name = ("?");
                            // Any and FirstOrDefault each scan Names from the front. A brake with
                            // a match therefore costs up to two passes over Names, and one without
                            // a match costs one full pass. With b brakes and n rows, that is up to
                            // 2·b·n NameID comparisons. Because Any succeeded, FirstOrDefault on
                            // the next line finds a row, so reading .Spanish on its result does
                            // not meet a null.
                            if (Names.Any(x => x.NameID == _b.NameID))
                            {
                                // When several Names rows share this NameID, the first one in
                                // Names order wins. The column value is copied as it is, so a null
                                // or empty Spanish entry becomes the Name. The "?" only marks a
                                // NameID that has no row at all.
                                name = Names.FirstOrDefault(x => x.NameID == _b.NameID).Spanish;
                            }
                            // Name is assigned on every iteration, even when the value equals the
                            // previous one, so each item's setter runs once per call.
                            _b.Name = name;
                        }
                        // Encoders, shafts, oil seals, connectors, drive models and accessories
                        // repeat the brake pattern. Only the collection, the loop variable and the
                        // scratch variable change. Each loop reads Names and ignores what earlier
                        // loops wrote.
                        foreach (databaseMotorEncoder _e in MotorEncoders)
                        {
                            name_ENCODER = ("?");
                            if (Names.Any(x => x.NameID == _e.NameID))
                            {
                                name_ENCODER = Names.FirstOrDefault(x => x.NameID == _e.NameID).Spanish;
                            }
                            _e.Name = name_ENCODER;
                        }
                        foreach (databaseMotorShaft _s in MotorShafts)
                        {
                            name_SHAFT = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_SHAFT = Names.FirstOrDefault(x => x.NameID == _s.NameID).Spanish;
                            }
                            _s.Name = name_SHAFT;
                        }
                        foreach (databaseMotorOilSeal _o in MotorOilSeals)
                        {
                            name_OILSEAL = ("?");
                            if (Names.Any(x => x.NameID == _o.NameID))
                            {
                                name_OILSEAL = Names.FirstOrDefault(x => x.NameID == _o.NameID).Spanish;
                            }
                            _o.Name = name_OILSEAL;
                        }
                        foreach (databaseMotorConnector _c in MotorConnectors)
                        {
                            name_CONNECTOR = ("?");
                            if (Names.Any(x => x.NameID == _c.NameID))
                            {
                                name_CONNECTOR = Names.FirstOrDefault(x => x.NameID == _c.NameID).Spanish;
                            }
                            _c.Name = name_CONNECTOR;
                        }
                        // The loop variable _s is reused from the shaft loop. Each foreach has its
                        // own scope, so here _s is a drive model, not a shaft.
                        foreach (databaseDriveModel _s in DriveModels)
                        {
                            name_DRIVES = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_DRIVES = Names.FirstOrDefault(x => x.NameID == _s.NameID).Spanish;
                            }
                            _s.Name = name_DRIVES;
                        }
                        foreach (databaseAccessory _a in Accessories)
                        {
                            name_ACCESSORY = ("?");
                            if (Names.Any(x => x.NameID == _a.NameID))
                            {
                                name_ACCESSORY = Names.FirstOrDefault(x => x.NameID == _a.NameID).Spanish;
                            }
                            _a.Name = name_ACCESSORY;
                        }
                        // Motor families are the one group left untranslated. The Names lookup
                        // still decides between "?" and a real name, but the text taken is
                        // English, or "1SA-series" for NameID 70 and 71.
                        foreach (databaseMotorFamily _f in MotorFamilies)
                        {
                            name_FAMILY = ("?");
                            // NameID 70 and 71 are only checked after a row is found. A family
                            // with NameID 70 that has no Names row therefore still ends as "?",
                            // not "1SA-series".
                            if (Names.Any(x => x.NameID == _f.NameID))
                            {
                                // NameID 70 and 71 both map to the same literal, so two family
                                // entries can show the same label. Whatever the Names rows hold
                                // for these two IDs is ignored in every language.
                                if (_f.NameID == 70 || _f.NameID == 71)
                                {
                                    name_FAMILY = ("1SA-series");   //LEAVE IN ENGLISH
                                }
                                else
                                {
                                    // The English column is used even in the Spanish branch, as
                                    // the inline comment asks. The Spanish column is never read
                                    // for families.
                                    name_FAMILY = Names.FirstOrDefault(x => x.NameID == _f.NameID).English;    //LEAVE IN ENGLISH
                                }
                            }
                            // Example: in this branch, a family with NameID 5 whose row has
                            // English "E" gets "E", a family with NameID 71 gets "1SA-series", and
                            // a family whose NameID has no row gets "?".
                            _f.Name = name_FAMILY;
                        }
                        // break ends the switch after the Spanish pass, so no other branch
                        // overwrites these names.
                        break;
                    }
                // This German branch runs for de-DE only and uses the same eight loops in the same
                // order. The German column feeds the first seven groups. de-AT, de-CH and other
                // German cultures have different names and go to the English branch.
                case "de-DE":   //GERMAN
                    {
                        // Example: with de-DE, a brake whose NameID has a row with German "G"
                        // shows "G". The English and Spanish entries of that row are not used.
                        foreach (databaseBrake _b in Brakes)
                        {
                            name = ("?");
                            // If Names is empty, Any is false for every item, so each brake and
                            // every other item in this branch ends as "?". Earlier names are not
                            // kept.
                            if (Names.Any(x => x.NameID == _b.NameID))
                            {
                                name = Names.FirstOrDefault(x => x.NameID == _b.NameID).German;
                            }
                            _b.Name = name;
                        }
                        foreach (databaseMotorEncoder _e in MotorEncoders)
                        {
                            name_ENCODER = ("?");
                            if (Names.Any(x => x.NameID == _e.NameID))
                            {
                                name_ENCODER = Names.FirstOrDefault(x => x.NameID == _e.NameID).German;
                            }
                            _e.Name = name_ENCODER;
                        }
                        // The loops share no state except Names, so their order only decides which
                        // group is updated first. If a collection is null, its foreach throws
                        // NullReferenceException and the groups after it keep the names they had
                        // before the call.
                        foreach (databaseMotorShaft _s in MotorShafts)
                        {
                            name_SHAFT = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_SHAFT = Names.FirstOrDefault(x => x.NameID == _s.NameID).German;
                            }
                            _s.Name = name_SHAFT;
                        }
                        foreach (databaseMotorOilSeal _o in MotorOilSeals)
                        {
                            name_OILSEAL = ("?");
                            if (Names.Any(x => x.NameID == _o.NameID))
                            {
                                name_OILSEAL = Names.FirstOrDefault(x => x.NameID == _o.NameID).German;
                            }
                            _o.Name = name_OILSEAL;
                        }
                        // Names is one table keyed only by NameID, with nothing separating items
                        // by kind. A connector and a brake that carry the same NameID therefore
                        // receive the same German text.
                        foreach (databaseMotorConnector _c in MotorConnectors)
                        {
                            name_CONNECTOR = ("?");
                            if (Names.Any(x => x.NameID == _c.NameID))
                            {
                                name_CONNECTOR = Names.FirstOrDefault(x => x.NameID == _c.NameID).German;
                            }
                            _c.Name = name_CONNECTOR;
                        }
                        foreach (databaseDriveModel _s in DriveModels)
                        {
                            name_DRIVES = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_DRIVES = Names.FirstOrDefault(x => x.NameID == _s.NameID).German;
                            }
                            _s.Name = name_DRIVES;
                        }
                        foreach (databaseAccessory _a in Accessories)
                        {
                            name_ACCESSORY = ("?");
                            if (Names.Any(x => x.NameID == _a.NameID))
                            {
                                name_ACCESSORY = Names.FirstOrDefault(x => x.NameID == _a.NameID).German;
                            }
                            _a.Name = name_ACCESSORY;
                        }
                        // Families again take English text, whatever the German culture asks for.
                        foreach (databaseMotorFamily _f in MotorFamilies)
                        {
                            name_FAMILY = ("?");
                            if (Names.Any(x => x.NameID == _f.NameID))
                            {
                                // With de-DE, a family with NameID 70 shows "1SA-series" and one
                                // with NameID 12 shows the English text of row 12. Family labels
                                // therefore look the same in German as in English.
                                if (_f.NameID == 70 || _f.NameID == 71)
                                {
                                    name_FAMILY = ("1SA-series");   //LEAVE IN ENGLISH
                                }
                                else
                                {
                                    name_FAMILY = Names.FirstOrDefault(x => x.NameID == _f.NameID).English;     //LEAVE IN ENGLISH
                                }
                            }
                            _f.Name = name_FAMILY;
                        }
                        // Leaving here skips the French and later branches.
                        break;
                    }
                // This French branch runs for fr-FR only, so fr-CA, fr-BE and fr-CH fall to
                // English. Motor parts, drive models and accessories take the French column.
                case "fr-FR":   //FRENCH
                    {
                        // Example: with fr-FR and a row with NameID 40, French "F" and English
                        // "E", any brake, encoder or other non-family item with NameID 40 shows
                        // "F". A motor family with NameID 40 shows "E".
                        foreach (databaseBrake _b in Brakes)
                        {
                            name = ("?");
                            if (Names.Any(x => x.NameID == _b.NameID))
                            {
                                name = Names.FirstOrDefault(x => x.NameID == _b.NameID).French;
                            }
                            _b.Name = name;
                        }
                        foreach (databaseMotorEncoder _e in MotorEncoders)
                        {
                            name_ENCODER = ("?");
                            if (Names.Any(x => x.NameID == _e.NameID))
                            {
                                name_ENCODER = Names.FirstOrDefault(x => x.NameID == _e.NameID).French;
                            }
                            _e.Name = name_ENCODER;
                        }
                        foreach (databaseMotorShaft _s in MotorShafts)
                        {
                            name_SHAFT = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_SHAFT = Names.FirstOrDefault(x => x.NameID == _s.NameID).French;
                            }
                            _s.Name = name_SHAFT;
                        }
                        foreach (databaseMotorOilSeal _o in MotorOilSeals)
                        {
                            name_OILSEAL = ("?");
                            if (Names.Any(x => x.NameID == _o.NameID))
                            {
                                name_OILSEAL = Names.FirstOrDefault(x => x.NameID == _o.NameID).French;
                            }
                            _o.Name = name_OILSEAL;
                        }
                        foreach (databaseMotorConnector _c in MotorConnectors)
                        {
                            name_CONNECTOR = ("?");
                            if (Names.Any(x => x.NameID == _c.NameID))
                            {
                                name_CONNECTOR = Names.FirstOrDefault(x => x.NameID == _c.NameID).French;
                            }
                            _c.Name = name_CONNECTOR;
                        }
                        foreach (databaseDriveModel _s in DriveModels)
                        {
                            name_DRIVES = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_DRIVES = Names.FirstOrDefault(x => x.NameID == _s.NameID).French;
                            }
                            _s.Name = name_DRIVES;
                        }
                        foreach (databaseAccessory _a in Accessories)
                        {
                            name_ACCESSORY = ("?");
                            if (Names.Any(x => x.NameID == _a.NameID))
                            {
                                name_ACCESSORY = Names.FirstOrDefault(x => x.NameID == _a.NameID).French;
                            }
                            _a.Name = name_ACCESSORY;
                        }
                        // As in the other branches, the 70 and 71 test sits inside the Any check,
                        // and the French column is never consulted for families.
                        foreach (databaseMotorFamily _f in MotorFamilies)
                        {
                            name_FAMILY = ("?");
                            if (Names.Any(x => x.NameID == _f.NameID))
                            {
                                if (_f.NameID == 70 || _f.NameID == 71)
                                {
                                    name_FAMILY = ("1SA-series");   //LEAVE IN ENGLISH
                                }
                                else
                                {
                                    name_FAMILY = Names.FirstOrDefault(x => x.NameID == _f.NameID).English;   //LEAVE IN ENGLISH
                                }
                            }
                            _f.Name = name_FAMILY;
                        }
                        // Ends the French pass. Only one branch's text ever reaches the items per
                        // call.
                        break;
                    }
                // This Italian branch runs for it-IT only, so it-CH and other Italian cultures use
                // English. The Italian column supplies brakes, encoders, shafts, oil seals,
                // connectors, drive models and accessories.
                case "it-IT":   //ITALIAN
                    {
                        // Example: a brake whose NameID has a row with Italian "I" shows "I". A
                        // brake whose row exists but has an empty Italian entry shows an empty
                        // name, not "?".
                        foreach (databaseBrake _b in Brakes)
                        {
                            name = ("?");
                            if (Names.Any(x => x.NameID == _b.NameID))
                            {
                                name = Names.FirstOrDefault(x => x.NameID == _b.NameID).Italian;
                            }
                            _b.Name = name;
                        }
                        foreach (databaseMotorEncoder _e in MotorEncoders)
                        {
                            name_ENCODER = ("?");
                            if (Names.Any(x => x.NameID == _e.NameID))
                            {
                                name_ENCODER = Names.FirstOrDefault(x => x.NameID == _e.NameID).Italian;
                            }
                            _e.Name = name_ENCODER;
                        }
                        foreach (databaseMotorShaft _s in MotorShafts)
                        {
                            name_SHAFT = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_SHAFT = Names.FirstOrDefault(x => x.NameID == _s.NameID).Italian;
                            }
                            _s.Name = name_SHAFT;
                        }
                        foreach (databaseMotorOilSeal _o in MotorOilSeals)
                        {
                            name_OILSEAL = ("?");
                            if (Names.Any(x => x.NameID == _o.NameID))
                            {
                                name_OILSEAL = Names.FirstOrDefault(x => x.NameID == _o.NameID).Italian;
                            }
                            _o.Name = name_OILSEAL;
                        }
                        foreach (databaseMotorConnector _c in MotorConnectors)
                        {
                            name_CONNECTOR = ("?");
                            if (Names.Any(x => x.NameID == _c.NameID))
                            {
                                name_CONNECTOR = Names.FirstOrDefault(x => x.NameID == _c.NameID).Italian;
                            }
                            _c.Name = name_CONNECTOR;
                        }
                        foreach (databaseDriveModel _s in DriveModels)
                        {
                            name_DRIVES = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_DRIVES = Names.FirstOrDefault(x => x.NameID == _s.NameID).Italian;
                            }
                            _s.Name = name_DRIVES;
                        }
                        foreach (databaseAccessory _a in Accessories)
                        {
                            name_ACCESSORY = ("?");
                            if (Names.Any(x => x.NameID == _a.NameID))
                            {
                                name_ACCESSORY = Names.FirstOrDefault(x => x.NameID == _a.NameID).Italian;
                            }
                            _a.Name = name_ACCESSORY;
                        }
                        // Italian families keep English names. The Italian column is skipped even
                        // when it holds text.
                        foreach (databaseMotorFamily _f in MotorFamilies)
                        {
                            name_FAMILY = ("?");
                            if (Names.Any(x => x.NameID == _f.NameID))
                            {
                                if (_f.NameID == 70 || _f.NameID == 71)
                                {
                                    name_FAMILY = ("1SA-series");  //LEAVE IN ENGLISH
                                }
                                else
                                {
                                    name_FAMILY = Names.FirstOrDefault(x => x.NameID == _f.NameID).English;  //LEAVE IN ENGLISH
                                }
                            }
                            _f.Name = name_FAMILY;
                        }
                        break;
                    }
                // This Korean branch runs for ko-KR. The Korean column feeds seven groups, and
                // English feeds motor families. A different Korean culture name ends up in the
                // English branch.
                case "ko-KR":   //KOREAN
                    {
                        // Example: with ko-KR, a brake whose NameID row has Korean "K" shows "K".
                        // A NameID with no row shows "?", the same placeholder used in every
                        // language.
                        foreach (databaseBrake _b in Brakes)
                        {
                            name = ("?");
                            if (Names.Any(x => x.NameID == _b.NameID))
                            {
                                name = Names.FirstOrDefault(x => x.NameID == _b.NameID).Korean;
                            }
                            _b.Name = name;
                        }
                        foreach (databaseMotorEncoder _e in MotorEncoders)
                        {
                            name_ENCODER = ("?");
                            if (Names.Any(x => x.NameID == _e.NameID))
                            {
                                name_ENCODER = Names.FirstOrDefault(x => x.NameID == _e.NameID).Korean;
                            }
                            _e.Name = name_ENCODER;
                        }
                        foreach (databaseMotorShaft _s in MotorShafts)
                        {
                            name_SHAFT = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_SHAFT = Names.FirstOrDefault(x => x.NameID == _s.NameID).Korean;
                            }
                            _s.Name = name_SHAFT;
                        }
                        foreach (databaseMotorOilSeal _o in MotorOilSeals)
                        {
                            name_OILSEAL = ("?");
                            if (Names.Any(x => x.NameID == _o.NameID))
                            {
                                name_OILSEAL = Names.FirstOrDefault(x => x.NameID == _o.NameID).Korean;
                            }
                            _o.Name = name_OILSEAL;
                        }
                        foreach (databaseMotorConnector _c in MotorConnectors)
                        {
                            name_CONNECTOR = ("?");
                            if (Names.Any(x => x.NameID == _c.NameID))
                            {
                                name_CONNECTOR = Names.FirstOrDefault(x => x.NameID == _c.NameID).Korean;
                            }
                            _c.Name = name_CONNECTOR;
                        }
                        foreach (databaseDriveModel _s in DriveModels)
                        {
                            name_DRIVES = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_DRIVES = Names.FirstOrDefault(x => x.NameID == _s.NameID).Korean;
                            }
                            _s.Name = name_DRIVES;
                        }
                        foreach (databaseAccessory _a in Accessories)
                        {
                            name_ACCESSORY = ("?");
                            if (Names.Any(x => x.NameID == _a.NameID))
                            {
                                name_ACCESSORY = Names.FirstOrDefault(x => x.NameID == _a.NameID).Korean;
                            }
                            _a.Name = name_ACCESSORY;
                        }
                        // Korean families take English text, so a family list mixes English labels
                        // with Korean part names.
                        foreach (databaseMotorFamily _f in MotorFamilies)
                        {
                            name_FAMILY = ("?");
                            if (Names.Any(x => x.NameID == _f.NameID))
                            {
                                if (_f.NameID == 70 || _f.NameID == 71)
                                {
                                    name_FAMILY = ("1SA-series");   //LEAVE IN ENGLISH
                                }
                                else
                                {
                                    name_FAMILY = Names.FirstOrDefault(x => x.NameID == _f.NameID).English;     //LEAVE IN ENGLISH
                                }
                            }
                            _f.Name = name_FAMILY;
                        }
                        break;
                    }
                // This Japanese branch runs for ja-JP and reads the Japanese column for every
                // group except motor families.
                case "ja-JP":   //JAPANESE
                    {
                        // Example: with ja-JP, a brake whose NameID row has Japanese "J" shows
                        // "J". The first matching row wins if NameID repeats.
                        foreach (databaseBrake _b in Brakes)
                        {
                            name = ("?");
                            if (Names.Any(x => x.NameID == _b.NameID))
                            {
                                name = Names.FirstOrDefault(x => x.NameID == _b.NameID).Japanese;
                            }
                            _b.Name = name;
                        }
                        foreach (databaseMotorEncoder _e in MotorEncoders)
                        {
                            name_ENCODER = ("?");
                            if (Names.Any(x => x.NameID == _e.NameID))
                            {
                                name_ENCODER = Names.FirstOrDefault(x => x.NameID == _e.NameID).Japanese;
                            }
                            _e.Name = name_ENCODER;
                        }
                        foreach (databaseMotorShaft _s in MotorShafts)
                        {
                            name_SHAFT = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_SHAFT = Names.FirstOrDefault(x => x.NameID == _s.NameID).Japanese;
                            }
                            _s.Name = name_SHAFT;
                        }
                        foreach (databaseMotorOilSeal _o in MotorOilSeals)
                        {
                            name_OILSEAL = ("?");
                            if (Names.Any(x => x.NameID == _o.NameID))
                            {
                                name_OILSEAL = Names.FirstOrDefault(x => x.NameID == _o.NameID).Japanese;
                            }
                            _o.Name = name_OILSEAL;
                        }
                        foreach (databaseMotorConnector _c in MotorConnectors)
                        {
                            name_CONNECTOR = ("?");
                            if (Names.Any(x => x.NameID == _c.NameID))
                            {
                                name_CONNECTOR = Names.FirstOrDefault(x => x.NameID == _c.NameID).Japanese;
                            }
                            _c.Name = name_CONNECTOR;
                        }
                        foreach (databaseDriveModel _s in DriveModels)
                        {
                            name_DRIVES = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_DRIVES = Names.FirstOrDefault(x => x.NameID == _s.NameID).Japanese;
                            }
                            _s.Name = name_DRIVES;
                        }
                        foreach (databaseAccessory _a in Accessories)
                        {
                            name_ACCESSORY = ("?");
                            if (Names.Any(x => x.NameID == _a.NameID))
                            {
                                name_ACCESSORY = Names.FirstOrDefault(x => x.NameID == _a.NameID).Japanese;
                            }
                            _a.Name = name_ACCESSORY;
                        }
                        // Families read English here as well, including the "1SA-series" label for
                        // NameID 70 and 71.
                        foreach (databaseMotorFamily _f in MotorFamilies)
                        {
                            name_FAMILY = ("?");
                            if (Names.Any(x => x.NameID == _f.NameID))
                            {
                                if (_f.NameID == 70 || _f.NameID == 71)
                                {
                                    name_FAMILY = ("1SA-series");   //LEAVE IN ENGLISH
                                }
                                else
                                {
                                    name_FAMILY = Names.FirstOrDefault(x => x.NameID == _f.NameID).English;       //LEAVE IN ENGLISH
                                }
                            }
                            _f.Name = name_FAMILY;
                        }
                        break;
                    }
                // This branch matches only when the culture's Name is exactly zh-Hans, the neutral
                // Simplified Chinese culture. Specific cultures such as zh-CN and zh-SG report the
                // names zh-CN and zh-SG, so they reach the default English branch instead.
                case "zh-Hans":   //CHINESE SIMPLIFIED
                    {
                        // Example: with zh-Hans, a brake whose NameID row has ChineseSimple "C"
                        // shows "C". The ChineseTraditional entry of the same row is ignored.
                        foreach (databaseBrake _b in Brakes)
                        {
                            name = ("?");
                            if (Names.Any(x => x.NameID == _b.NameID))
                            {
                                name = Names.FirstOrDefault(x => x.NameID == _b.NameID).ChineseSimple;
                            }
                            _b.Name = name;
                        }
                        foreach (databaseMotorEncoder _e in MotorEncoders)
                        {
                            name_ENCODER = ("?");
                            if (Names.Any(x => x.NameID == _e.NameID))
                            {
                                name_ENCODER = Names.FirstOrDefault(x => x.NameID == _e.NameID).ChineseSimple;
                            }
                            _e.Name = name_ENCODER;
                        }
                        foreach (databaseMotorShaft _s in MotorShafts)
                        {
                            name_SHAFT = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_SHAFT = Names.FirstOrDefault(x => x.NameID == _s.NameID).ChineseSimple;
                            }
                            _s.Name = name_SHAFT;
                        }
                        foreach (databaseMotorOilSeal _o in MotorOilSeals)
                        {
                            name_OILSEAL = ("?");
                            if (Names.Any(x => x.NameID == _o.NameID))
                            {
                                name_OILSEAL = Names.FirstOrDefault(x => x.NameID == _o.NameID).ChineseSimple;
                            }
                            _o.Name = name_OILSEAL;
                        }
                        foreach (databaseMotorConnector _c in MotorConnectors)
                        {
                            name_CONNECTOR = ("?");
                            if (Names.Any(x => x.NameID == _c.NameID))
                            {
                                name_CONNECTOR = Names.FirstOrDefault(x => x.NameID == _c.NameID).ChineseSimple;
                            }
                            _c.Name = name_CONNECTOR;
                        }
                        foreach (databaseDriveModel _s in DriveModels)
                        {
                            name_DRIVES = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_DRIVES = Names.FirstOrDefault(x => x.NameID == _s.NameID).ChineseSimple;
                            }
                            _s.Name = name_DRIVES;
                        }
                        foreach (databaseAccessory _a in Accessories)
                        {
                            name_ACCESSORY = ("?");
                            if (Names.Any(x => x.NameID == _a.NameID))
                            {
                                name_ACCESSORY = Names.FirstOrDefault(x => x.NameID == _a.NameID).ChineseSimple;
                            }
                            _a.Name = name_ACCESSORY;
                        }
                        // Simplified Chinese families still show English text from Names.
                        foreach (databaseMotorFamily _f in MotorFamilies)
                        {
                            name_FAMILY = ("?");
                            if (Names.Any(x => x.NameID == _f.NameID))
                            {
                                if (_f.NameID == 70 || _f.NameID == 71)
                                {
                                    name_FAMILY = ("1SA-series");   //LEAVE IN ENGLISH
                                }
                                else
                                {
                                    name_FAMILY = Names.FirstOrDefault(x => x.NameID == _f.NameID).English;       //LEAVE IN ENGLISH
                                }
                            }
                            _f.Name = name_FAMILY;
                        }
                        break;
                    }
                // This branch matches only the neutral zh-Hant culture name. zh-TW, zh-HK and
                // zh-MO report their own names and get English.
                case "zh-Hant":   //CHINESE TRADITIONAL
                    {
                        // Example: with zh-Hant, a brake whose NameID row has ChineseTraditional
                        // "T" shows "T", while a motor family with the same NameID shows that
                        // row's English entry.
                        foreach (databaseBrake _b in Brakes)
                        {
                            name = ("?");
                            if (Names.Any(x => x.NameID == _b.NameID))
                            {
                                name = Names.FirstOrDefault(x => x.NameID == _b.NameID).ChineseTraditional;
                            }
                            _b.Name = name;
                        }
                        foreach (databaseMotorEncoder _e in MotorEncoders)
                        {
                            name_ENCODER = ("?");
                            if (Names.Any(x => x.NameID == _e.NameID))
                            {
                                name_ENCODER = Names.FirstOrDefault(x => x.NameID == _e.NameID).ChineseTraditional;
                            }
                            _e.Name = name_ENCODER;
                        }
                        foreach (databaseMotorShaft _s in MotorShafts)
                        {
                            name_SHAFT = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_SHAFT = Names.FirstOrDefault(x => x.NameID == _s.NameID).ChineseTraditional;
                            }
                            _s.Name = name_SHAFT;
                        }
                        foreach (databaseMotorOilSeal _o in MotorOilSeals)
                        {
                            name_OILSEAL = ("?");
                            if (Names.Any(x => x.NameID == _o.NameID))
                            {
                                name_OILSEAL = Names.FirstOrDefault(x => x.NameID == _o.NameID).ChineseTraditional;
                            }
                            _o.Name = name_OILSEAL;
                        }
                        foreach (databaseMotorConnector _c in MotorConnectors)
                        {
                            name_CONNECTOR = ("?");
                            if (Names.Any(x => x.NameID == _c.NameID))
                            {
                                name_CONNECTOR = Names.FirstOrDefault(x => x.NameID == _c.NameID).ChineseTraditional;
                            }
                            _c.Name = name_CONNECTOR;
                        }
                        foreach (databaseDriveModel _s in DriveModels)
                        {
                            name_DRIVES = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_DRIVES = Names.FirstOrDefault(x => x.NameID == _s.NameID).ChineseTraditional;
                            }
                            _s.Name = name_DRIVES;
                        }
                        foreach (databaseAccessory _a in Accessories)
                        {
                            name_ACCESSORY = ("?");
                            if (Names.Any(x => x.NameID == _a.NameID))
                            {
                                name_ACCESSORY = Names.FirstOrDefault(x => x.NameID == _a.NameID).ChineseTraditional;
                            }
                            _a.Name = name_ACCESSORY;
                        }
                        // Traditional Chinese families follow the same English rule as all the
                        // other branches.
                        foreach (databaseMotorFamily _f in MotorFamilies)
                        {
                            name_FAMILY = ("?");
                            if (Names.Any(x => x.NameID == _f.NameID))
                            {
                                if (_f.NameID == 70 || _f.NameID == 71)
                                {
                                    name_FAMILY = ("1SA-series");   //LEAVE IN ENGLISH
                                }
                                else
                                {
                                    name_FAMILY = Names.FirstOrDefault(x => x.NameID == _f.NameID).English;       //LEAVE IN ENGLISH
                                }
                            }
                            _f.Name = name_FAMILY;
                        }
                        break;
                    }
                // The English branch catches every culture name not listed above. That includes
                // en-US and en-GB, as well as the regional variants of the listed languages. It
                // reads the English column for all eight groups.
                default:      //ENGLISH
                    {
                        // Example: with en-US, a brake whose NameID row has English "E" shows "E".
                        // Because this branch is also the fallback, a user with es-MX sees the
                        // same "E".
                        foreach (databaseBrake _b in Brakes)
                        {
                            name = ("?");
                            if (Names.Any(x => x.NameID == _b.NameID))
                            {
                                name = Names.FirstOrDefault(x => x.NameID == _b.NameID).English;
                            }
                            _b.Name = name;
                        }
                        foreach (databaseMotorEncoder _e in MotorEncoders)
                        {
                            name_ENCODER = ("?");
                            if (Names.Any(x => x.NameID == _e.NameID))
                            {
                                name_ENCODER = Names.FirstOrDefault(x => x.NameID == _e.NameID).English;
                            }
                            _e.Name = name_ENCODER;
                        }
                        foreach (databaseMotorShaft _s in MotorShafts)
                        {
                            name_SHAFT = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_SHAFT = Names.FirstOrDefault(x => x.NameID == _s.NameID).English;
                            }
                            _s.Name = name_SHAFT;
                        }
                        foreach (databaseMotorOilSeal _o in MotorOilSeals)
                        {
                            name_OILSEAL = ("?");
                            if (Names.Any(x => x.NameID == _o.NameID))
                            {
                                name_OILSEAL = Names.FirstOrDefault(x => x.NameID == _o.NameID).English;
                            }
                            _o.Name = name_OILSEAL;
                        }
                        foreach (databaseMotorConnector _c in MotorConnectors)
                        {
                            name_CONNECTOR = ("?");
                            if (Names.Any(x => x.NameID == _c.NameID))
                            {
                                name_CONNECTOR = Names.FirstOrDefault(x => x.NameID == _c.NameID).English;
                            }
                            _c.Name = name_CONNECTOR;
                        }
                        foreach (databaseDriveModel _s in DriveModels)
                        {
                            name_DRIVES = ("?");
                            if (Names.Any(x => x.NameID == _s.NameID))
                            {
                                name_DRIVES = Names.FirstOrDefault(x => x.NameID == _s.NameID).English;
                            }
                            _s.Name = name_DRIVES;
                        }
                        foreach (databaseAccessory _a in Accessories)
                        {
                            name_ACCESSORY = ("?");
                            if (Names.Any(x => x.NameID == _a.NameID))
                            {
                                name_ACCESSORY = Names.FirstOrDefault(x => x.NameID == _a.NameID).English;
                            }
                            _a.Name = name_ACCESSORY;
                        }
                        // Families behave as in the translated branches: English text from Names,
                        // "1SA-series" for NameID 70 and 71, and "?" when no row exists.
                        foreach (databaseMotorFamily _f in MotorFamilies)
                        {
                            name_FAMILY = ("?");
                            if (Names.Any(x => x.NameID == _f.NameID))
                            {
                                if (_f.NameID == 70 || _f.NameID == 71)
                                {
                                    name_FAMILY = ("1SA-series");   //LEAVE IN ENGLISH
                                }
                                else
                                {
                                    // Here the family text comes from the same English column as
                                    // the other groups. For English, the only family-specific rule
                                    // is the fixed label for 70 and 71.
                                    name_FAMILY = Names.FirstOrDefault(x => x.NameID == _f.NameID).English;
                                }
                            }
                            _f.Name = name_FAMILY;
                        }
                        // Because a default case is present, every culture name runs exactly one
                        // branch, and every item in the eight collections gets a new Name.
                        break;
                    }
            }
        }
    }
}
