namespace AXFrameworkLibrary.VendInvoiceInfoService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_Timezone {
        
        /// <remarks/>
        GMTMINUS1200INTERNATIONALDATELINEWEST,
        
        /// <remarks/>
        GMTMINUS1100COORDINATEDUNIVERSALTIME,
        
        /// <remarks/>
        GMTMINUS1000HAWAII,
        
        /// <remarks/>
        GMTMINUS0900ALASKA,
        
        /// <remarks/>
        GMTMINUS0800PACIFICTIME,
        
        /// <remarks/>
        GMTMINUS0800TIJUANA_BAJACALIFORNIA,
        
        /// <remarks/>
        GMTMINUS0700ARIZONA,
        
        /// <remarks/>
        GMTMINUS0700MOUNTAINTIME,
        
        /// <remarks/>
        GMTMINUS0700CHIHUAHUA_LAPAZ_MAZATLAN,
        
        /// <remarks/>
        GMTMINUS0600CENTRALAMERICA,
        
        /// <remarks/>
        GMTMINUS0600CENTRALTIME,
        
        /// <remarks/>
        GMTMINUS0600GUADALAJARA_MEXICOCITY,
        
        /// <remarks/>
        GMTMINUS0600SASKATCHEWAN,
        
        /// <remarks/>
        GMTMINUS0500BOGOTA_LIMA_QUITO_RIOBRANCO,
        
        /// <remarks/>
        GMTMINUS0500EASTERNTIME,
        
        /// <remarks/>
        GMTMINUS0500INDIANA,
        
        /// <remarks/>
        GMTMINUS0430CARACAS,
        
        /// <remarks/>
        GMTMINUS0400ASUNCION,
        
        /// <remarks/>
        GMTMINUS0400ATLANTICTIME,
        
        /// <remarks/>
        GMTMINUS0400LAPAZ,
        
        /// <remarks/>
        GMTMINUS0400MANAUS,
        
        /// <remarks/>
        GMTMINUS0400SANTIAGO,
        
        /// <remarks/>
        GMTMINUS0330NEWFOUNDLAND,
        
        /// <remarks/>
        GMTMINUS0300BRASILIA,
        
        /// <remarks/>
        GMTMINUS0300BUENOSAIRES,
        
        /// <remarks/>
        GMTMINUS0300BUENOSAIRES_GEORGETOWN,
        
        /// <remarks/>
        GMTMINUS0300GREENLAND,
        
        /// <remarks/>
        GMTMINUS0300MONTEVIDEO,
        
        /// <remarks/>
        GMTMINUS0300_SALVADOR,
        
        /// <remarks/>
        GMTMINUS0200MIDATLANTIC,
        
        /// <remarks/>
        GMTMINUS0100AZORES,
        
        /// <remarks/>
        GMTMINUS0100CAPEVERDIS,
        
        /// <remarks/>
        GMT_CASABLANCA,
        
        /// <remarks/>
        GMT_COORDINATEDUNIVERSALTIME,
        
        /// <remarks/>
        GMT_CASABLANCA_MONTROVIA_REYKJAVIK,
        
        /// <remarks/>
        GMT_DUBLIN_EDINBURGH_LISBON_LONDON,
        
        /// <remarks/>
        GMTPLUS0100_AMSTERDAM_BERLIN_BERN_ROME,
        
        /// <remarks/>
        GMTPLUS0100BELGRADE_BRATISLAVA_BUDAPEST,
        
        /// <remarks/>
        GMTPLUS0100BRUSSELS_COPENHAGEN_MADRID,
        
        /// <remarks/>
        GMTPLUS0100SARAJEVO_SKOPJE_WARSAW_ZAGREB,
        
        /// <remarks/>
        GMTPLUS0100TRIPOLI,
        
        /// <remarks/>
        GMTPLUS0100WESTCENTRALAFRICA,
        
        /// <remarks/>
        GMTPLUS0200AMMAN,
        
        /// <remarks/>
        GMTPLUS0200ATHENS_BUCHAREST_ISTANBUL,
        
        /// <remarks/>
        GMTPLUS0200BEIRUT,
        
        /// <remarks/>
        GMTPLUS0200MINSK,
        
        /// <remarks/>
        GMTPLUS0200CAIRO,
        
        /// <remarks/>
        GMTPLUS0200_DAMASCUS,
        
        /// <remarks/>
        GMTPLUS0200HARARE_PRETORIA,
        
        /// <remarks/>
        GMTPLUS0200HELSINKI_KYIV_RIGA_VILNIUS,
        
        /// <remarks/>
        GMTPLUS0200ISTANBUL,
        
        /// <remarks/>
        GMTPLUS0200JERUSALEM,
        
        /// <remarks/>
        GMTPLUS0200WINDHOEK,
        
        /// <remarks/>
        GMT_PLUS0300KALININGRAD_MINSK,
        
        /// <remarks/>
        GMTPLUS0300BAGHDAD,
        
        /// <remarks/>
        GMTPLUS0300KUWAIT_RIYADH,
        
        /// <remarks/>
        GMTPLUS0300MOSCOW_STPETERSBURG_VOLGOGRAD,
        
        /// <remarks/>
        GMTPLUS0400PORTLOUIS,
        
        /// <remarks/>
        GMTPLUS0300NAIROBI,
        
        /// <remarks/>
        GMTPLUS0300TBILISI,
        
        /// <remarks/>
        GMTPLUS0330TEHRAN,
        
        /// <remarks/>
        GMTPLUS0400ABUDHABI_MUSCAT,
        
        /// <remarks/>
        GMTPLUS0400BAKU,
        
        /// <remarks/>
        GMTPLUS0400IZHEVSK_SAMARA,
        
        /// <remarks/>
        GMTPLUS0400CAUCASUSSTANDARDTIME,
        
        /// <remarks/>
        GMTPLUS0400YEREVAN,
        
        /// <remarks/>
        GMTPLUS0430KABUL,
        
        /// <remarks/>
        GMTPLUS0500EKATERINBURG,
        
        /// <remarks/>
        GMTPLUS0500ISLAMABAD_KARACHI,
        
        /// <remarks/>
        GMTPLUS0500ISLAMABAD_KARACHI_TASHKENT,
        
        /// <remarks/>
        GMTPLUS0530CHENNAI_KOLKATA_MUMBAI,
        
        /// <remarks/>
        GMTPLUS0530SRIJAYAWARDENEPURA,
        
        /// <remarks/>
        GMTPLUS0545KATHMANDU,
        
        /// <remarks/>
        GMTPLUS0600ASTANA_DHAKA,
        
        /// <remarks/>
        GMTPLUS0600DHAKA,
        
        /// <remarks/>
        GMTPLUS0600ALMATY_NOVOSIBIRSK,
        
        /// <remarks/>
        GMTPLUS0630_YANGON,
        
        /// <remarks/>
        GMTPLUS0700_BANGKOK_HANOI_JAKARTA,
        
        /// <remarks/>
        GMTPLUS0700KRASNOYARSK,
        
        /// <remarks/>
        GMTPLUS0800BEIJING_CHONGQING_HONGKONG,
        
        /// <remarks/>
        GMTPLUS0800IRKUTSK_ULAANBATAAR,
        
        /// <remarks/>
        GMTPLUS0800_ULAANBAATAR,
        
        /// <remarks/>
        GMTPLUS0800KUALALUMPUR_SINGAPORE,
        
        /// <remarks/>
        GMTPLUS0800PERTH,
        
        /// <remarks/>
        GMTPLUS0800TAIPEI,
        
        /// <remarks/>
        GMTPLUS0900OSAKA_SAPPORO_TOKYO,
        
        /// <remarks/>
        GMTPLUS0900SEOUL,
        
        /// <remarks/>
        GMTPLUS0900YAKUTSK,
        
        /// <remarks/>
        GMTPLUS0930ADELAIDE,
        
        /// <remarks/>
        GMTPLUS0930DARWIN,
        
        /// <remarks/>
        GMTPLUS1000BRISBANE,
        
        /// <remarks/>
        GMTPLUS1000CANBERRA_MELBOURNE_SYDNEY,
        
        /// <remarks/>
        GMTPLUS1000GUAM_PORTMORESBY,
        
        /// <remarks/>
        GMTPLUS1000HOBART,
        
        /// <remarks/>
        GMTPLUS1000VLADIVOSTOK,
        
        /// <remarks/>
        GMTPLUS1100CHOKURDAKH,
        
        /// <remarks/>
        GMTPLUS1100MAGADAN_SOLOMONIS,
        
        /// <remarks/>
        GMTPLUS0600MAGADAN,
        
        /// <remarks/>
        GMTPLUS1200ANADYR_PETRO_KAMCHATSKY,
        
        /// <remarks/>
        GMTPLUS1200AUCKLAND_WELLINGTON,
        
        /// <remarks/>
        GMTPLUS1200COORDINATEDUNIVERSALTIME,
        
        /// <remarks/>
        GMTPLUS1200FIJI_KAMCHATKA_MARSHALLIS,
        
        /// <remarks/>
        GMTMINUS1100MIDWAYISLAND_SAMOA,
        
        /// <remarks/>
        GMTPLUS1300NUKU_ALOFA,
    }
}
