/*
 * Holds a parsed skill's parameters as strings; ParamList stays null until it is assigned.
 */
using System.Collections.Generic;


public class SkillParseData
{
    public SkillParseData() { 
            
    }

    public List<string> ParamList { get; set; }

}
