/*
 * Reads a line-based configuration file into a tree of MGTouchConfig, MGTouchModule, MGPage and
 * MGObject objects and exposes the finished root through TouchConfig. The constructor runs Parse
 * once if the file exists. Parse walks the file line by line: bracketed start and end markers
 * switch m_mode and create or attach objects, and every other line goes to the helper for the
 * current mode. Each helper splits a key=value line and sets one property. Problems are logged as
 * warnings or catastrophic entries rather than thrown, so a bad file yields a partial or null
 * TouchConfig.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Util;

namespace MGConfig
{
    public class ConfigParser
    {
        /// <summary>
        /// Section markers. Parse compares each whole line with these exactly, so a marker with
        /// leading or trailing spaces or different letter case is not recognised. Such a line is
        /// then treated as a key line of whatever section is open.
        /// </summary>
        const String TOUCH_CONFIG       = "[TOUCH CONFIG]";
        const String END_TOUCH_CONFIG   = "[END TOUCH CONFIG]";
        const String TOUCH_MODULE       = "[TOUCH MODULE]";
        const String END_TOUCH_MODULE   = "[END TOUCH MODULE]";
        const String PAGE               = "[PAGE]";
        const String END_PAGE           = "[END PAGE]";
        const String OBJECT             = "[OBJECT]";
        const String END_OBJECT         = "[END OBJECT]";

        /// <summary>
        /// Records which section the last start marker opened and so which helper receives the next
        /// key line. NONE means no section is open; key lines read in that state are recorded as
        /// errors.
        /// </summary>
        private enum ParserMode
        {
            NONE,
            TOUCH_CONFIG,
            TOUCH_MODULE,
            PAGE,
            OBJECT
        }

        private readonly Log m_log;
        private String m_configFile;
        /// <summary>
        /// Shared by Parse across the whole file; every end marker sets it back to NONE, whatever
        /// section encloses the one being closed.
        /// </summary>
        private ParserMode m_mode;
        /// <summary>
        /// Stays null until an END TOUCH CONFIG marker is read, and is the value TouchConfig
        /// returns.
        /// </summary>
        private MGTouchConfig m_touchConfig;

        /// <summary>
        /// Parses at once. A missing file skips parsing and leaves TouchConfig null. Parse's bool
        /// result is not stored, so a caller can only test TouchConfig for null.
        /// </summary>
        public ConfigParser(String configFile)
        {
            m_log = LogManager.GetLogger(GetType());
            m_mode = ParserMode.NONE;
            m_configFile = configFile;
            m_touchConfig = null;
            // Any exception is logged and not rethrown, so construction always completes even when
            // the file cannot be read.
            try
            {
                if (File.Exists(configFile))
                {
                    Parse();
                }
            }
            catch (Exception exp)
            {
                m_log.Catastrophic("ConfigParser", "Fatal error", exp);
            }
        }
        
        /// <summary>
        /// Returns false if any marker or mode error was collected or reading threw, and true
        /// otherwise. Objects are created at start markers and handed to their parent at end
        /// markers, so a child is attached only if an object of the parent level was created
        /// earlier in the file.
        /// </summary>
        private bool Parse()
        {
            // Structural errors are gathered while reading and logged together only after the
            // whole file has been read.
            List<String> lstErrors = new List<string>();
            Boolean bret = true;
            try
            {
                using (StreamReader sr = new StreamReader(m_configFile))
                {
                    // These hold the most recently created object of each level. They are not
                    // cleared at end markers, so an end marker attaches the last-created child to
                    // the last-created parent, even one whose own section has already ended.
                    MGTouchConfig mgTouchConfig = null;
                    MGTouchModule mgTouchModule = null;
                    MGPage mgPage = null;
                    MGObject mgObject = null;
                    // Peek returns -1 at end of stream, so the loop runs until the last line has
                    // been read.
                    while (sr.Peek() >= 0)
                    {
                        String line = sr.ReadLine();
                        // Only truly empty lines are skipped. A line of spaces reaches the switch
                        // and, inside a section, is reported by the helper as an unknown key.
                        if (line != String.Empty)
                        {
                            switch (line)
                            {
                                // These markers are accepted and ignored without touching m_mode,
                                // so lines between them go to whichever section is open.
                                case "[TPCONFIGKEY]":
                                    break;
                                case "[END TPCONFIGKEY]":
                                    break;
                                case TOUCH_CONFIG:
                                    // A TOUCH CONFIG start while another section is open is logged
                                    // as an error but still proceeds, replacing the local
                                    // mgTouchConfig with a new object.
                                    if (m_mode != ParserMode.NONE)
                                    {
                                        lstErrors.Add("Start of TOUCH_CONFIG from wrong ParserMode");
                                    }
                                    m_mode = ParserMode.TOUCH_CONFIG;
                                    mgTouchConfig = new MGTouchConfig();
                                    break;
                                // Publishing happens only here, so a file that lacks this marker
                                // leaves TouchConfig null.
                                case END_TOUCH_CONFIG:
                                    m_mode = ParserMode.NONE;
                                    // m_touchConfig and mgTouchConfig now refer to the same
                                    // object, so a module ended later in the file is still added
                                    // to the published config.
                                    m_touchConfig = mgTouchConfig;
                                    break;
                                // Module, page and object starts do not check the current mode;
                                // opening one simply switches the section that receives key lines.
                                case TOUCH_MODULE:
                                    m_mode = ParserMode.TOUCH_MODULE;
                                    mgTouchModule = new MGTouchModule();
                                    break;
                                case END_TOUCH_MODULE:
                                    // Resets to NONE, not to TOUCH_CONFIG, so TOUCH CONFIG keys
                                    // that follow a module's end are reported as wrong-mode
                                    // errors. A module whose end arrives before any TOUCH CONFIG
                                    // start is not attached anywhere.
                                    m_mode = ParserMode.NONE;
                                    if (mgTouchConfig != null)
                                    {
                                        mgTouchConfig.AddNewModule(mgTouchModule);
                                    }
                                    break;
                                case PAGE:
                                    m_mode = ParserMode.PAGE;
                                    mgPage = new MGPage();
                                    break;
                                case END_PAGE:
                                    // A page ended before any module was created is not attached
                                    // anywhere; key lines after this point need a new start
                                    // marker.
                                    m_mode = ParserMode.NONE;
                                    if (mgTouchModule != null)
                                    {
                                        mgTouchModule.AddPage(mgPage);
                                    }
                                    break;
                                case OBJECT:
                                    m_mode = ParserMode.OBJECT;
                                    mgObject = new MGObject();
                                    break;
                                case END_OBJECT:
                                    // An object ended before any page was created is not attached
                                    // anywhere.
                                    m_mode = ParserMode.NONE;
                                    if (mgPage != null)
                                    {
                                        mgPage.AddObject(mgObject);
                                    }
                                    break;
                                // Any line that is not a marker is a key line, routed only by
                                // m_mode to the helper of the open section together with that
                                // section's current object.
                                default:
                                    switch (m_mode)
                                    {
                                        case ParserMode.TOUCH_CONFIG:
                                            ParseTouchConfig(mgTouchConfig, line);
                                            break;
                                        case ParserMode.TOUCH_MODULE:
                                            ParseTouchModule(mgTouchModule, line);
                                            break;
                                        case ParserMode.PAGE:
                                            ParsePage(mgPage, line);
                                            break;
                                        case ParserMode.OBJECT:
                                            ParseObject(mgObject, line);
                                            break;
                                        default:
                                            // Key lines outside every section, for example right
                                            // after an end marker, are recorded here and make
                                            // Parse return false.
                                            lstErrors.Add("Trying to parse line from wrong Parser Mode:" + m_mode.ToString() + "  " + line);
                                            break;
                                    }
                                    break;
                            }
                        }
                    }
                }
                // Key-level problems logged inside the helpers are not counted here; only marker
                // and mode errors affect the result.
                if (lstErrors.Count > 0)
                {
                    bret = false;
                    foreach (String lstError in lstErrors)
                    {
                        m_log.Warning("Parse", lstError);
                    }
                }
            }
            catch (Exception exp)
            {
                // A read failure stops parsing part-way. Objects already attached stay attached,
                // and TouchConfig keeps whatever was published before the failure.
                bret = false;
                m_log.Catastrophic("Parse", "Fatal error", exp);
            }
            return bret;
        }

        /// <summary>
        /// Sets the one recognised key, SaveInSd. The line is split on double quote, equals sign
        /// and backslash: SaveInSd=true gives two parts and is accepted, while SaveInSd="true"
        /// gives four parts (SaveInSd, empty, true, empty) and is reported as wrong length.
        /// </summary>
        private void ParseTouchConfig(MGTouchConfig mgTouchConfig, String line)
        {
            List<String> lstErrors = new List<string>();
            if (mgTouchConfig != null)
            {
                try
                {
                    String[] lineToParse = line.Split('"', '=', '\\');
                    if (lineToParse.Length > 0)
                    {
                        switch (lineToParse[0])
                        {  
                            case "SaveInSd":
                                if (lineToParse.Length == 2)
                                {
                                    // Convert.ToBoolean accepts True or False in any letter case.
                                    // Other text such as 1 throws FormatException, which the catch
                                    // below logs.
                                    mgTouchConfig.SaveInSD = Convert.ToBoolean(lineToParse[1]);
                                }
                                else
                                {
                                    lstErrors.Add("ParseTouchConfig: SaveInSd wrong toParse Length");
                                }
                                break;

                            default:
                                lstErrors.Add("ParseTouchConfig: no parametere found in line: " + line);
                                break;
                        }
                    }
                }
                catch (Exception exp)
                {
                    m_log.Catastrophic("ParseTouchConfig", "Fatal error", exp);
                }
                finally
                {
                    // Each call handles a single line, so at most one warning is collected. It is
                    // logged in finally whether or not the try body threw.
                    if (lstErrors.Count > 0)
                    {
                        foreach (String lstError in lstErrors)
                        {
                            m_log.Warning("ParseTouchConfig", lstError);
                        }
                    }
                }
            }
            else
            {
                // Unlike the other helpers, a null target is logged here only as a warning, not as
                // catastrophic.
                m_log.Warning("ParseTouchConfig", "Error ParseTouchConfig is null");
            }
        }

        /// <summary>
        /// Splits on the equals sign only, so a value must not itself contain one. For example
        /// CfgPath=a=b splits into three parts and is reported as wrong length. Keys are matched
        /// case-sensitively against the text left of the equals sign.
        /// </summary>
        private void ParseTouchModule(MGTouchModule mgTouchModule, String line)
        {
            List<String> lstErrors = new List<string>();
            if (mgTouchModule != null)
            {
                try
                {
                    String[] lineToParse = line.Split('=');
                    if (lineToParse.Length > 0)
                    {
                        switch (lineToParse[0])
                        {
                            case "PanelName":
                                if (lineToParse.Length == 2)
                                {
                                    mgTouchModule.Name = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseTouchModule: Name wrong toParse Length");
                                }
                                break;
                            case "CfgPath":
                                if (lineToParse.Length == 2)
                                {
                                    mgTouchModule.CfgPath = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseTouchModule: CfgPath wrong toParse Length");
                                }
                                break;
                            case "ScreenSize":
                                if (lineToParse.Length == 2)
                                {
                                    // ScreenSize takes width,height separated by a comma. A value
                                    // such as 800x480 gives one part and is reported as wrong
                                    // length.
                                    string[] resolution = lineToParse[1].Split(new char[] {','});
                                    if (resolution.Length == 2)
                                    {
                                        // The stored values add 15 to the width and 60 to the
                                        // height, so 800,480 is stored as 815 and 540. If the
                                        // height text fails to convert, the width has already been
                                        // stored.
                                        mgTouchModule.ScreenResolutionX = Convert.ToInt32(resolution[0]) + 15;
                                        mgTouchModule.ScreenResolutionY = Convert.ToInt32(resolution[1]) + 60;
                                    }
                                    else
                                    {
                                        lstErrors.Add("ParseTouchModule: ScreenResolution wrong toParse Length");   
                                    }
                                }
                                else
                                {
                                    lstErrors.Add("ParseTouchModule: ScreenResolution wrong toParse Length");
                                }
                                break;
                            case "PanelTabbedPages":
                                if (lineToParse.Length == 2)
                                {
                                    // Parsed with Convert.ToBoolean, so only True or False text in
                                    // any letter case is accepted.
                                    mgTouchModule.TabPage = Convert.ToBoolean(lineToParse[1]);
                                }
                                else
                                {
                                    lstErrors.Add("ParseTouchModule: TabPage wrong toParse Length");
                                }
                                break;
                            case "PanelNoPages":
                                if (lineToParse.Length == 2)
                                {
                                    // Text that is not a whole number, or that is outside the
                                    // Int32 range, throws FormatException or OverflowException.
                                    // The catch below logs it, so only this key is lost and the
                                    // property keeps its previous value.
                                    mgTouchModule.PageCount = Convert.ToInt32(lineToParse[1]);
                                }
                                else
                                {
                                    lstErrors.Add("ParseTouchModule: PageCount wrong toParse Length");
                                }
                                break;
                            case "PanelIpPort":
                                if (lineToParse.Length == 2)
                                {
                                    mgTouchModule.PortNumber = Convert.ToInt32(lineToParse[1]);
                                }
                                else
                                {
                                    lstErrors.Add("ParseTouchModule: PageCount wrong toParse Length");
                                }
                                break;
                            default:
                                lstErrors.Add("ParseTouchModule: no parametere found in line: " + line);
                                break;
                        }

                    }
                }
                catch (Exception exp)
                {
                    // Only the exception message is logged here, not the exception object as in
                    // ParseTouchConfig.
                    m_log.Catastrophic("ParseTouchModule", "Error ParseTouchModule " + exp.Message);
                }
                finally
                {
                    if (lstErrors.Count > 0)
                    {
                        foreach (String lstError in lstErrors)
                        {
                            m_log.Warning("ParseTouchModule", lstError);
                        }
                    }
                }
            }
            else
            {
                // A null module is logged as catastrophic and the line is ignored.
                m_log.Catastrophic("ParseTouchModule", "Error ParseTouchModule is null");
            }
        }
        
        /// <summary>
        /// Uses the same key=value scheme as ParseTouchModule for four page keys. Key matching is
        /// case-sensitive, so the colour key must be written PagebackColor with a lowercase b.
        /// </summary>
        private void ParsePage(MGPage mgPage, String line)
        {
            List<String> lstErrors = new List<string>();
            if (mgPage != null)
            {
                try
                {
                    String[] lineToParse = line.Split('=');
                    if (lineToParse.Length > 0)
                    {
                        switch (lineToParse[0])
                        {
                            case "PageNumber":
                                if (lineToParse.Length == 2)
                                {
                                    mgPage.PageNo = Convert.ToInt32(lineToParse[1]);
                                }
                                else
                                {
                                    lstErrors.Add("ParsePage: PageNumber wrong toParse Length");
                                }
                                break;
                            case "PageName":
                                if (lineToParse.Length == 2)
                                {
                                    mgPage.PageName = (lineToParse[1]);
                                }
                                else
                                {
                                    lstErrors.Add("ParsePage: PageName wrong toParse Length");
                                }
                                break;
                            case "PagebackColor":
                                if (lineToParse.Length == 2)
                                {
                                    // The colour is stored as a plain Int32 parsed from decimal
                                    // text; hexadecimal text such as 0xFF throws FormatException
                                    // and is caught below.
                                    mgPage.PageBackColor = Convert.ToInt32(lineToParse[1]);
                                }
                                else
                                {
                                    lstErrors.Add("ParsePage: PagebackColor wrong toParse Length");
                                }
                                break;
                            case "PageBackImg":
                                if (lineToParse.Length == 2)
                                {
                                    mgPage.PageBackImg = (lineToParse[1]);
                                }
                                else
                                {
                                    lstErrors.Add("ParsePage: PageBackImg wrong toParse Length");
                                }
                                break;
                            default:
                                lstErrors.Add("ParsePage: no parametere found in line: " + line);
                                break;
                        }

                    }
                }
                catch (Exception exp)
                {
                    m_log.Catastrophic("ParsePage", "Error ParsePage " + exp.Message);
                }
                finally
                {
                    // Warnings are logged without a count check; an empty list simply logs
                    // nothing.
                    foreach (String lstError in lstErrors)
                    {
                        m_log.Warning("ParsePage", lstError);
                    }
                }
            }
            else
            {
                m_log.Catastrophic("ParsePage", "Error ParsePage is null");
            }
        }
        
        /// <summary>
        /// Maps object keys onto MGObject properties. String-valued keys store the text after the
        /// equals sign unchanged, including any spaces or quotes. Numeric and boolean keys go
        /// through Convert, and bad text throws into the catch, leaving that property at its
        /// previous value.
        /// </summary>
        private void ParseObject(MGObject mgObject, String line)
        {
            List<String> lstErrors = new List<string>();
            if (mgObject != null)
            {
                try
                {
                    String[] lineToParse = line.Split('=');
                    if (lineToParse.Length > 0)
                    {
                        switch (lineToParse[0])
                        {
                            case "ObjectType":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.ObjectType = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: ObjectType wrong toParse Length");
                                }
                                break;
                            case "Position":
                                if (lineToParse.Length == 2)
                                {
                                    // Position is x,y. Convert.ToInt32 allows spaces around each
                                    // number, so 10, 20 is accepted. With 10,abc, PositionX is set
                                    // to 10 before PositionY throws, leaving a half-updated
                                    // position.
                                    string[] xy = lineToParse[1].Split(new char[] { ',' });
                                    if (xy.Length == 2)
                                    {
                                        mgObject.PositionX = Convert.ToInt32(xy[0]);
                                        mgObject.PositionY = Convert.ToInt32(xy[1]);
                                    }
                                    else
                                    {
                                        lstErrors.Add("ParseObject: Position x,y wrong toParse Length");
                                    }
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: Position wrong toParse Length");
                                }
                                break;
                            case "Size":
                                if (lineToParse.Length == 2)
                                {
                                    // Size follows the same x,y parsing as Position and fills
                                    // SizeX and SizeY, with the same partial update when only the
                                    // second number is bad.
                                    string[] xy = lineToParse[1].Split(new char[] { ',' });
                                    if (xy.Length == 2)
                                    {
                                        mgObject.SizeX = Convert.ToInt32(xy[0]);
                                        mgObject.SizeY = Convert.ToInt32(xy[1]);
                                    }
                                    else
                                    {
                                        lstErrors.Add("ParseObject: Size x,y wrong toParse Length");
                                    }
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: Size wrong toParse Length");
                                }
                                break;
                            case "ForeColor":
                                if (lineToParse.Length == 2)
                                {
                                    // Colours are plain Int32 values parsed from decimal text;
                                    // negative numbers are accepted, but hexadecimal text throws
                                    // and is caught below.
                                    mgObject.ForeColor = Convert.ToInt32(lineToParse[1]);
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: ForeColour wrong toParse Length");
                                }
                                break;
                            case "BackColor":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.BackColor = Convert.ToInt32(lineToParse[1]);
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: BackColour wrong toParse Length");
                                }
                                break;
                            case "FlashColor":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.FlashColor = Convert.ToInt32(lineToParse[1]);
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: BackColour wrong toParse Length");
                                }
                                break;
                            case "Font":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.Font = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: Font wrong toParse Length");
                                }
                                break;
                            case "Text":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.Text = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: Text wrong toParse Length");
                                }
                                break;
                            case "TargetSignal":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.TargetSignal = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: TargetSignal wrong toParse Length");
                                }
                                break;
                            // TargetPageName is recognised so it is not reported as unknown, but
                            // its value is discarded.
                            case "TargetPageName":
                                break;
                            case "TargetPage":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.TargetPage = Convert.ToInt32(lineToParse[1]);
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: TargetPage wrong toParse Length");
                                }
                                break;
                            case "SourceSignal":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.SourceSignal = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: SourceSignal wrong toParse Length");
                                }
                                break;
                            case "OnText":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.OnText = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: OnText wrong toParse Length");
                                }
                                break;
                            case "OffText":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.OffText = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: OffText wrong toParse Length");
                                }
                                break;
                            case "FlashOn":
                                if (lineToParse.Length == 2)
                                {
                                    // FlashOn and FlashOff use Convert.ToBoolean, so only True or
                                    // False text in any letter case is accepted.
                                    mgObject.FlashOn = Convert.ToBoolean(lineToParse[1]);
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: FlashOn wrong toParse Length");
                                }
                                break;
                            case "FlashOff":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.FlashOff = Convert.ToBoolean(lineToParse[1]);
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: FlashOff wrong toParse Length");
                                }
                                break;
                            case "SignalData":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.SignalData = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: SignalData wrong toParse Length");
                                }
                                break;
                            case "ImagePath":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.ImagePath = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: ImagePath wrong toParse Length");
                                }
                                break;
                            case "ImageOn":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.ImageOn = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: ImageOn wrong toParse Length");
                                }
                                break;
                            case "ImageOff":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.ImageOff = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: ImageOff wrong toParse Length");
                                }
                                break;
                            // The file key SetType fills the AdjustType property, and AdjTarget
                            // below fills AdjustTarget; the key names differ from the property
                            // names.
                            case "SetType":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.AdjustType = Convert.ToInt32(lineToParse[1]);
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: SetType wrong toParse Length");
                                }
                                break;
                            case "Fx_Type":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.Fx_Type = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: FxType wrong toParse Length");
                                }
                                break;
                            case "AdjTarget":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.AdjustTarget = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: AdjTarget wrong toParse Length");
                                }
                                break;
                            case "AdjustRange":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.AdjustRange = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: AdjustRange wrong toParse Length");
                                }
                                break;
                            // A URL containing an equals sign, as in a query string, splits into
                            // more than two parts and is reported as wrong length.
                            case "TargetURL":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.TargetURL = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: TargetURL wrong toParse Length");
                                }
                                break;
                            case "StatusType":
                                if (lineToParse.Length == 2)
                                {
                                    mgObject.StatusType = lineToParse[1];
                                }
                                else
                                {
                                    lstErrors.Add("ParseObject: StatusType wrong toParse Length");
                                }
                                break;
                            // Any key not listed above is logged as a warning, and the object is
                            // left unchanged.
                            default:
                                lstErrors.Add("ParseObject: no parametere found in line: " + line);
                                break;

                        }

                    }
                }
                catch (Exception exp)
                {
                    m_log.Catastrophic("ParseObject", "Error ParseObject " + exp.Message);
                }
                finally
                {
                    foreach (String lstError in lstErrors)
                    {
                        m_log.Warning("ParseObject", lstError);
                    }
                }
            }
            else
            {
                // A null object is logged as catastrophic and the line is ignored.
                m_log.Catastrophic("ParseObject", "Error ParseObject is null");
            }
        }
        
        /// <summary>
        /// Null until a complete TOUCH CONFIG section has been read. Parse is only run from the
        /// constructor, so the value does not change after construction.
        /// </summary>
        public MGTouchConfig TouchConfig
        {
            get { return m_touchConfig; }
        }
    }
}
