/*
 * Defines the XML-serializable settings model for a device: a DCDevice carries its description,
 * IP, loop and address as attributes, plus lists of Profile and InputSettings, and each Profile
 * holds its own ProfileInput entries. Each list is stored in a private ArrayList and exposed as a
 * typed array property, which is what XmlSerializer reads and writes. Getters return a fresh copy,
 * setters replace the whole contents, and the Add methods append one entry. Every class keeps a
 * public parameterless constructor because XmlSerializer needs one to create instances.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DC200
{
  [XmlRoot("DCDevice")]
  public class DCDevice
  {
    /// <summary>
    /// Backing store for Inputs and AddInputs; it is created in the constructor, so it is never
    /// null.
    /// </summary>
    private System.Collections.ArrayList listInputs;
    private System.Collections.ArrayList listProfiles;

    [XmlAttribute("Description")]
    public string Description;

    [XmlAttribute("IP")]
    public string IP;

    [XmlAttribute("Loop")]
    public int Loop;

    [XmlAttribute("Address")]
    public int Address;

    public DCDevice()
    {
      listInputs = new System.Collections.ArrayList();
      listProfiles = new System.Collections.ArrayList();
    }

    [XmlElement("Profiles")]
    public Profile[] Profiles
    {
      get
      {
        // The array is a snapshot: putting another object into one of its slots does not change
        // the device, although the Profile objects themselves are shared.
        Profile[] items = new Profile[this.listProfiles.Count];
        this.listProfiles.CopyTo(items);
        return items;
      }
      set
      {
        // A null value keeps the current contents, but a non-null empty array clears the list.
        if (value == null) return;
        this.listProfiles.Clear();
        foreach (Profile item in value)
        {
          this.listProfiles.Add(item);
        }
      }
    }

    /// <summary>
    /// Returns the index the item was placed at, such as 0 for the first profile added to an empty
    /// list.
    /// </summary>
    public int AddProfiles(Profile item)
    {
      return this.listProfiles.Add(item);    
    }


    /// <summary>
    /// Because XmlElement sits on an array, each entry is written as its own Inputs element
    /// directly under DCDevice, with no wrapper element around them.
    /// </summary>
    [XmlElement("Inputs")]
    public InputSettings[] Inputs
    {
      get
      {
        InputSettings[] items = new InputSettings[this.listInputs.Count];
        this.listInputs.CopyTo(items);
        return items;
      }
      set
      {
        if (value == null) return;
        this.listInputs.Clear();
        foreach (InputSettings item in value)
        {
          this.listInputs.Add(item);
        }
      }
    }

    public int AddInputs(InputSettings item)
    {
      return this.listInputs.Add(item);
    }
  }



  public class Profile
  {
    private System.Collections.ArrayList listInputs;

    /// <summary>
    /// The field called name is read from and written to the XML attribute Profile.
    /// </summary>
    [XmlAttribute("Profile")]
    public string name;

    [XmlAttribute("ID")]
    public int ID;

    

    [XmlElement("Inputs")]
    public ProfileInput[] Items
    {
      get
      {
        ProfileInput[] items = new ProfileInput[this.listInputs.Count];
        this.listInputs.CopyTo(items);
        return items;
      }
      set
      {
        if (value == null) return;
        this.listInputs.Clear();
        foreach (ProfileInput item in value)
        {
          this.listInputs.Add(item);
        }
      }
    }

    public int AddItem(ProfileInput item)
    {
      return this.listInputs.Add(item);
      
    }

    public Profile()
    {
      this.listInputs = new System.Collections.ArrayList();
    }
    /// <summary>
    /// This constructor creates its own list instead of chaining to the parameterless one, so Items
    /// and AddItem work after either constructor.
    /// </summary>
    public Profile(string sName, int nID)
    {
      this.listInputs = new System.Collections.ArrayList();
      name = sName;
      ID = nID;
    }
  }

  public class ProfileInput
  {
    [XmlAttribute("Input")]
    public string name;
    [XmlAttribute("ID")]
    public int ID;
    /// <summary>
    /// These byte attributes hold values from 0 to 255, and XmlSerializer fails to read XML
    /// containing a value outside that range.
    /// </summary>
    [XmlAttribute("Config")]
    public byte Config;
    [XmlAttribute("Command")]
    public byte Command;
    [XmlAttribute("Override")]
    public byte Override;
    [XmlAttribute("Warning")]
    public byte Warning;
    public ProfileInput()
    {
    }
    public ProfileInput(string sName, int nID, byte nConfig, byte nCmd, byte nOverride, byte nWarning)
    {
      name = sName;
      ID = nID;
      Config = nConfig;
      Command = nCmd;
      Override = nOverride;
      Warning = nWarning;
    }
  }

  public class InputSettings
  {
    [XmlAttribute("Input")]
    public string name;
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("Flags")]
    public byte Flags;
    [XmlAttribute("GroupsLower")]
    public byte GroupsLower;
    [XmlAttribute("GroupsUpper")]
    public byte GroupsUpper;
    public InputSettings()
    {
    }
    public InputSettings(string sName, int nID, byte nFlags, byte nGroupsLower, byte nGroupsUpper)
    {
      name = sName;
      ID = nID;
      Flags = nFlags;
      GroupsLower = nGroupsLower;
      GroupsUpper = nGroupsUpper;
    }
  }
}
