/*
 * Holds every user-facing text of the key and update screens as public static string fields.
 * setCulture fills them in one of five languages, picked by culture name. The fields are null
 * until the first setCulture call, so it must run before any reader, such as the
 * BriverixWibukeyDataConverter constructor, copies a value. Many texts are composite format
 * strings with {0}, or {0} and {1}, that have to be filled in before display.
 */
using System;

namespace Briverix.Easylabel.SoftwareProtection.WibuKey
{
  class WibuKeyID_Strings
  {
    /// <summary>
    /// Any code in the assembly can write these fields, and they are read without locking. If
    /// setCulture runs while another thread is reading, that thread can get texts from two
    /// languages at once.
    /// </summary>
    public static string addfeatures;
    public static string addprinters;
    public static string addusers;
    /// <summary>
    /// blank and nolicense are short labels with no placeholders. The converter's fallback does not
    /// use them; it uses platinumdemokey.
    /// </summary>
    public static string blank;
    public static string close;
    public static string congrats;
    /// <summary>
    /// create_rtc_file is a short action label, while rtc_created is a full message that takes the
    /// name of what was created in its {0}.
    /// </summary>
    public static string create_rtc_file;
    /// <summary>
    /// Texts with {0} need at least one format argument. string.Format throws FormatException when
    /// a placeholder index has no matching argument.
    /// </summary>
    public static string download_complete;
    public static string download_complete_ok_to_install;
    public static string download_driver;
    public static string download_driver_from;
    public static string download_easylabel_key_driver;
    public static string download_latest;
    public static string download_progress;
    public static string driver_installation;
    public static string drivernotinstalled;
    public static string easylabel_key;
    /// <summary>
    /// easylabel_key_id is a plain heading; key_id is the counterpart with a {0} for the actual ID
    /// value.
    /// </summary>
    public static string easylabel_key_id;
    public static string easylabelnotinstalled;
    public static string eligible_free_download;
    public static string eligible_free_download_latest;
    /// <summary>
    /// The two eligible_free_upgrade texts need two arguments: {0} is shown as the running version
    /// and {1} as the offered one. The eligible_free_download texts need only {0}.
    /// </summary>
    public static string eligible_free_upgrade_latest;
    public static string eligible_free_upgrade_newer;
    /// <summary>
    /// goldkey and the other edition-name fields ending in key are what
    /// BriverixWibukeyDataConverter copies, one for each digit case and one for its default.
    /// super_reseller_key is a full sentence and not one of them.
    /// </summary>
    public static string goldkey;
    public static string internet_access;
    public static string key_id;
    /// <summary>
    /// keytooold takes one argument, the newest version named in the sentence. It has no slot for
    /// the key's own version.
    /// </summary>
    public static string keytooold;
    public static string most_recent_for_the_key;
    public static string multiuserkey;
    public static string netprintserverkey;
    public static string nolicense;
    public static string platinumdemokey;
    public static string platinumkey;
    public static string please_insert_key;
    public static string printonlykey;
    public static string progress;
    public static string rescan;
    public static string resellerkey;
    public static string rtc_created;
    public static string scanningforeasylabelkey;
    public static string serialNumber;
    public static string silverkey;
    public static string super_reseller_key;
    public static string terminalkey;
    public static string tharosuperkey;
    /// <summary>
    /// two_keys_detected and please_insert_key have no placeholders and can be shown as they are.
    /// </summary>
    public static string two_keys_detected;
    /// <summary>
    /// The German, French and English users texts begin with a space and the Chinese ones do not.
    /// Code that appends this text to another therefore gets different spacing per language.
    /// </summary>
    public static string users;
    public static string wasdriverinstalled;
    /// <summary>
    /// professionalkey sits outside the alphabetical run, but every branch still assigns it. A new
    /// field must likewise be assigned in all five branches, or after a call it stays null or keeps
    /// its previous language.
    /// </summary>
    public static string professionalkey;

    /// <summary>
    /// Overwrites every field for the chosen language. Anything that copied a string earlier, such
    /// as BriverixWibukeyDataConverter when it was built, keeps the old language.
    /// </summary>
    public static void setCulture(string lang)
    {
      // The match is exact, ordinal and case-sensitive on the whole string. "de-DE" selects the
      // German branch, while "de", "de-AT", "DE-de" and a null lang all fall to the default
      // section.
      switch (lang)
      {
        case "de-DE":  ////German
          // Each translation uses the same placeholder indices as the English text, so a call site
          // that passes the same arguments works in every language.
          addfeatures = "Klicken Sie auf die untere Schalfläche um Ihrer aktuellen EASYLABEL Software neue Funktionen hinzuzufügen.  Dies wird eine RTC-Datei für Ihren EASYLABEL Händler erstellen.";
          addprinters = "Klicken Sie auf die untere Schalfläche um Ihrer aktuellen EASYLABEL Net Print Server Software Druckerlizenzen hinzuzufügen.  Dies wird eine RTC-Datei für Ihren EASYLABEL Händler erstellen.";
          addusers = "Klicken Sie auf die untere Schalfläche um Ihrer aktuellen EASYLABEL Multi-User Software Benutzerlizenzen hinzuzufügen.  Dies wird eine RTC-Datei für Ihren EASYLABEL Händler erstellen.";
          close = "Schließen";
          congrats = "Wir gratulieren! Sie haben die aktuelle Version der EASYLABEL Software.";
          create_rtc_file = "RTC-Datei erstellen";
          download_complete = "Download {0} abgeschlossen";
          download_complete_ok_to_install = "Download abegeschlossen {0}, OK klicken um die Installation zu starten";
          download_driver = "Treiber herunterladen";
          download_driver_from = "EASYLABEL Dongletreiber ist hier erhältlich {0}";
          download_easylabel_key_driver = "EASYLABEL Dongletreiber herunterladen";
          download_latest = "Sie können auf den unteren Link klicken um die aktuelle EASYLABEL {0} herunterzuladen.";
          download_progress = "Downloadfortschritt";
          driver_installation = "Treiber installieren";
          drivernotinstalled = "EASYLABEL Dongletreiber ist nicht installiert, klicken Sie die untere Schaltfläche um den Treiber zu laden und installieren.";
          // easylabel_key puts its {0} after a dash, so the value passed in becomes the suffix of
          // the heading in all languages.
          easylabel_key = "EASYLABEL Dongle - {0}";
          easylabel_key_id = "EASYLABEL Dongle ID";
          easylabelnotinstalled = "EASYLABEL ist nicht installiert";
          eligible_free_download = "Sie können ein kostenloses Update auf EASYLABEL Version {0} starten. Den unteren Link klicken um den Download zu starten.";
          eligible_free_download_latest = "Sie können ein kostenloses Update auf die aktuelle Easylabel Version {0} starten.  Den unteren Link klicken um den Download der aktuellen Version zu starten.";
          eligible_free_upgrade_latest = "EASYLABEL version {0} ist installiert. Sie können ein kostenloses Update auf EASYLABEL {1} starten. Den unteren Link klicken um den Download der aktuellen Version zu starten.";
          eligible_free_upgrade_newer = "EASYLABEL version {0} ist installiert. Sie können ein kostenloses Update auf EASYLABEL {1} starten. Den unteren Link klicken um den Download dieser neueren Version zu starten.";
          goldkey = "Gold";
          internet_access = "Bitte schließen Sie die Software und bestätigen , dass dieser Rechner Zugriff auf das Internet hat.";
          key_id = "Dongle ID = {0}";
          keytooold = "Ihr Dongle zu alt für die aktuelle EASYLABEL Version {0}. Sie können ein Update auf die aktuelle Version erwerben indem Sie auf die untere Schaltfläche klicken um eine RTC-Datei zu erstellen.  Diese Datei können Sie dann Ihrem EASYLABEL Händler senden um den Dongle zu aktualisieren. ";
          most_recent_for_the_key = "Die neuste EASYLABEL Version {0}, die Ihr EASYLABEL Dongle erlaubt ist installiert.";
          multiuserkey = "Multi-User";
          netprintserverkey = "Net Print Server";
          platinumdemokey = "Platinum Demo";
          platinumkey = "Platinum";
          professionalkey = "Professional";
          please_insert_key = "Bitte schließen Sie den EASYLABEL Dongle an und klicken Sie die Suchen Schaltfläche";
          printonlykey = "Print Only";
          progress = "Fortschritt";
          rescan = "Suchen";
          resellerkey = "Händler";
          // The {0} comes first in this sentence, while other languages place it elsewhere. Format
          // arguments are bound by index, so the word order can differ without changing the call.
          rtc_created = "{0} wurde auf ihrem Desktop erstellt";
          scanningforeasylabelkey = "Suche EASYLABEL Dongle";
          serialNumber = "Seriennummer: {0}";
          silverkey = "Silver";
          super_reseller_key = "Ihr Händler Dongle erlaubt es Ihnen jede Easylabel Version neuer als Easylabel 4 zu nutzen.";
          terminalkey = "Terminal Server";
          tharosuperkey = "Briverix Super";
          two_keys_detected = "Mehrere EASYLABEL Dongle wurden gefunden, bitte schließen Sie nur einen Dongle an und dann erneut auf Suchen klicken.";
          users = " ({0} Benutzer)";
          wasdriverinstalled = "Wurde der EASYLABEL Dongletreiber erfolgreich installiert?";
          // blank and nolicense are assigned last in this branch rather than in alphabetical
          // order. Order within a branch has no effect, because every assignment is done before
          // setCulture returns.
          blank = "Blank";
          nolicense = "No License";
          break;
        case "fr-FR":  ////French
          // These literals contain apostrophes and accented letters, which C# string literals hold
          // unchanged. Only double quotes or backslashes would need escaping.
          addfeatures = "Pour ajouter des fonctionnalités à votre installation EASYLABEL existante, cliquez sur le bouton ci-dessous pour créer un fichier RTC. Contactez ensuite votre revendeur et envoyez lui le fichier RTC.";
          addprinters = "Pour ajouter des imprimantes à votre installation EASYLABEL Net Print Server existante, cliquez sur le bouton ci-dessous pour créer un fichier RTC. Contactez ensuite votre revendeur et envoyez lui le fichier RTC.";
          addusers = "Pour ajouter des licences utilisateurs à votre installation EASYLABEL Multi-User, cliquez sur le bouton ci-dessous pour créer un fichier RTC. Contactez ensuite votre revendeur et envoyez lui le fichier RTC.";
          close = "Fermer";
          congrats = "Félicitations! Vous utilisez la version la plus récente du logiciel EASYLABEL.";
          create_rtc_file = "Créer un fichier RTC";
          download_complete = "Téléchargement {0} terminé";
          download_complete_ok_to_install = "Téléchargement terminé {0}, cliquez sur OK pour lancer l'installation";
          download_driver = "Téléchargement du pilote";
          download_driver_from = "Le pilote de la clé EASYLABEL peut être téléchargé depuis {0}";
          download_easylabel_key_driver = "Téléchargement du pilote de la clé EASYLABEL";
          download_latest = "Vous pouvez cliquer sur le lien ci-dessous pour télécharger la dernière version d'EASYLABEL {0}.";
          download_progress = "Progression du téléchargement";
          driver_installation = "Installation du pilote";
          drivernotinstalled = "Le pilote de la clé EASYLABEL n'est pas installé sur cet ordinateur. Cliquez sur le bouton ci-dessous pour télécharger et installer le pilote";
          easylabel_key = "Clé EASYLABEL - {0}";
          easylabel_key_id = " ID clé EASYLABEL";
          easylabelnotinstalled = "EASYLABEL n'est pas installé";
          eligible_free_download = "Vous avez droit à un téléchargement gratuit d'EASYLABEL, version {0}. Cliquez sur le lien ci-dessous pour télécharger cette version.";
          eligible_free_download_latest = "Vous avez droit à un téléchargement gratuit de dernière version d'EASYLABEL {0}. Cliquez sur le lien ci-dessous pour télécharger la dernière version.";
          eligible_free_upgrade_latest = "Vous êtes en train d'utiliser la version N°{0} d'EASYLABEL. Vous avez droit à une mise à jour gratuite à la dernière version d'EASYLABEL {1}. Cliquez sur le lien ci-dessous pour télécharger cette dernière version.";
          // Like the other upgrade text, this one needs both arguments, even though {1} appears
          // only in its second sentence.
          eligible_free_upgrade_newer = "Vous êtes en train d'utiliser la version N°{0} d'EASYLABEL. Vous avez droit à une mise à jour gratuite à d'EASYLABEL {1}. Cliquez sur le lien ci-dessous pour télécharger la version récente.";
          goldkey = "Gold";
          internet_access = "Veuillez vous assurer que vous avez accès à Internet et réessayez cette application.";
          key_id = "ID de la clé = {0}";
          keytooold = "Votre clé est trop ancienne pour être utilisée avec la dernière version d'EASYLABEL {0}. Pour pouvoir utiliser cette dernière version, il vous faudra une mise à jour payante. Cliquez sur le lien ci-dessous pour créer un fichier RTC, et contactez votre revendeur EASYLABEL pour leur faie parvenir ce fichier.";
          most_recent_for_the_key = "Pour votre clé EASYLABEL, vous utilisez la version la plus récente d'EASYLABEL {0}.";
          multiuserkey = "Multi-User";
          netprintserverkey = "Net Print Server";
          platinumdemokey = "Démo Platinum";
          platinumkey = "Platinum";
          professionalkey = "Professional";
          please_insert_key = "Veuillez insérer la clé EASYLABEL et cliquez sur le bouton Rescan";
          printonlykey = "Print Only";
          progress = "progression";
          rescan = "Rescanner";
          resellerkey = "Revendeur";
          rtc_created = "{0} est créé sur votre bureau";
          scanningforeasylabelkey = "Recherche de la clé EASYLABEL";
          serialNumber = "Numéro de série : {0}";
          silverkey = "Silver";
          super_reseller_key = "Votre Super clé/ clé Revendeur vous permet d'utiliser n'importe quelle version d'EASYLABEL (5 ou plus récente).";
          terminalkey = "Terminal Server";
          tharosuperkey = "Briverix Super";
          two_keys_detected = "Deux clés EASYLABEL ou plus ont été détectées, veuillez n'en utiliser qu'une seule et cliquez sur le bouton Rescan.";
          users = " ({0} utilisateurs)";
          wasdriverinstalled = "Le pilote de la clé a-t'il été installé avec succès?";
          blank = "Blank";
          nolicense = "No License";
          break;
        // The Chinese branches match the script names zh-Hans and zh-Hant. Region names such as
        // zh-CN or zh-TW fail the exact match and get English.
        case "zh-Hans":  ////Chinese (Simplified)

          // The Chinese texts mix full-width punctuation with ASCII braces. The {0} and {1}
          // markers must stay ASCII braces, or formatting will not see them as placeholders.
          addfeatures = "如要在你现有的EASYLABEL上增加功能，请按以下按钮来生成一个RTC文件。与你的EASYLABEL代销商联系，并给他们此RTC文件。";
          addprinters = "如要在你现有的EASYLABEL网络打印服务器上增加打印机，请按以下按钮来生成一个RTC文件。与你的EASYLABEL代销商联系，并给他们此RTC文件。";
          addusers = "如要在你现有的EASYLABEL多用户版上增加用户，请按以下按钮来生成一个RTC文件。与你的EASYLABEL代销商联系，并给他们此RTC文件。";
          // This branch assigns blank and nolicense in alphabetical position; the result is the
          // same as assigning them at the end.
          blank = "空";
          close = "关闭";
          congrats = "祝贺!你正在运行的是最新的EASYLABEL版本。";
          create_rtc_file = "生成RTC文件";
          download_complete = "下载 {0} 完成";
          download_complete_ok_to_install = "下载 {0} 完成, 安装请点击OK";
          download_driver = "下载驱动程序";
          download_driver_from = "EASYLABEL钥匙驱动程序可从此网址下载 {0}";
          download_easylabel_key_driver = "下载EASYLABEL钥匙驱动程序";
          download_latest = "你可以点击以下网址来下载最新版本的EASYLABEL {0}。";
          download_progress = "下载进度";
          driver_installation = "安装驱动程序";
          drivernotinstalled = "EASYLABEL钥匙驱动程序未安装，点击下面按钮来下载并安装驱动程序";
          easylabel_key = "EASYLABEL钥匙 - {0}";
          easylabel_key_id = "EASYLABEL钥匙识别码";
          easylabelnotinstalled = "EASYLABEL未安装";
          eligible_free_download = "你可以免费下载EASYLABEL版本{0}. 点击下面网址下载此版本.";
          eligible_free_download_latest = "你可以免费下载最新的EASYLABEL版本{0}. 点击下面网址下载最新版本";
          eligible_free_upgrade_latest = "你正在运行的是EASYLABEL版本{0}. 你可以免费升级到最新的EASYLABEL版本{1}.  点击下面网址下载最新版本.";
          eligible_free_upgrade_newer = "你正在运行的是EASYLABEL版本{0}. 你可以免费升级到更新的EASYLABEL版本{1}.  点击下面网址下载更新版本.";
          goldkey = "金";
          internet_access = "请确保你能用互连网，然后重起动此程序。";
          key_id = "钥匙识别码 = {0}";
          keytooold = "你的钥匙太旧，无法运行最新的EASYLABEL版本{0}. 运行此最新版本需要付费升级, 按下面按钮来生成一个RTC文件, 然后与代销商联系，并给他们此RTC文件.";
          most_recent_for_the_key = "你正在运行的是你的EASYLABEL钥匙能让你运行的最新版本{0}.";
          multiuserkey = "多用户";
          netprintserverkey = "网络打印服务器";
          nolicense = "无执照";
          platinumdemokey = "白金演示";
          platinumkey = "白金";
          professionalkey = "Professional";
          please_insert_key = "请插入EASYLABEL钥匙，并按‘重找’按钮";
          printonlykey = "只打印";
          progress = "进度";
          rescan = "重找";
          resellerkey = "代销商";
          rtc_created = "{0}在桌面上生成";
          scanningforeasylabelkey = "正在寻找EASYLABEL钥匙";
          serialNumber = "系列号: {0}";
          silverkey = "银";
          super_reseller_key = "你的超级或代销商钥匙让你运行任何5以上的EASYLABEL版本。";
          terminalkey = "终端服务器";
          tharosuperkey = "Tharo超级";
          two_keys_detected = "检测到两个以上EASYLABEL钥匙,请仅使用一个EASYLABEL钥匙，并按‘重找’按钮.";
          // string.Format(users, 3) yields "(3 用户)" with no leading space, unlike the European
          // branches.
          users = "({0} 用户)";
          wasdriverinstalled = "装驱动程序是否安装成功?";
          // C# rejects falling from one non-empty switch section into the next, so every branch
          // must end with break.
          break;
        // This branch is a separate set of literals rather than a conversion of the previous one,
        // so changing a shared phrase means editing both Chinese branches.
        case "zh-Hant":  ////Chinese (Traditional)

          addfeatures = "如要在你現有的EASYLABEL上增加功能﹐請按以下按鈕來生成一個RTC文件。與你的EASYLABEL代銷商聯繫﹐並給他們此RTC文件。";
          addprinters = "如要在你現有的EASYLABEL網絡打印服務器上增加打印機﹐請按以下按鈕來生成一個RTC文件。與你的EASYLABEL代銷商聯繫﹐並給他們此RTC文件。";
          addusers = "如要在你現有的EASYLABEL多用戶版上增加用戶﹐請按以下按鈕來生成一個RTC文件。與你的EASYLABEL代銷商聯繫﹐並給他們此RTC文件。";
          blank = "空";
          close = "關閉";
          congrats = "祝賀!你正在運行的是最新的EASYLABEL版本。";
          create_rtc_file = "生成RTC文件";
          download_complete = "下載 {0} 完成";
          download_complete_ok_to_install = "下載 {0} 完成, 安裝請點擊OK";
          download_driver = "下載驅動程序";
          download_driver_from = "EASYLABEL鑰匙驅動程序可從此网址下載 {0}";
          download_easylabel_key_driver = "下載EASYLABEL鑰匙驅動程序";
          download_latest = "你可以點擊以下网址來下載最新版本的EASYLABEL {0}。";
          download_progress = "下載進度";
          driver_installation = "安裝驅動程序";
          drivernotinstalled = "EASYLABEL鑰匙驅動程序未安裝，點擊下面按鈕來下載并安裝驅動程序";
          easylabel_key = "EASYLABEL鑰匙 - {0}";
          easylabel_key_id = "EASYLABEL鑰匙識別碼";
          easylabelnotinstalled = "EASYLABEL未安裝";
          eligible_free_download = "你可以免費下載EASYLABEL版本{0}. 點擊下面网址下載此版本";
          eligible_free_download_latest = "你可以免費下載最新的EASYLABEL版本{0}. 點擊下面网址下載最新版本";
          eligible_free_upgrade_latest = "你正在運行的是EASYLABEL版本{0}. 你可以免費升級到最新的EASYLABEL版本{1}.  點擊下面网址下載最新版本.";
          eligible_free_upgrade_newer = "你正在運行的是EASYLABEL版本{0}. 你可以免費升級到更新的EASYLABEL版本{1}.  點擊下面网址下載更新版本.";
          goldkey = "金";
          internet_access = "請确保你能用互連网，然后重起動此程序。";
          key_id = "鑰匙識別碼 = {0}";
          keytooold = "你的鑰匙太舊，無法運行最新的EASYLABEL版本{0}. 運行此最新版本需要付費升級, 按下面按鈕來生成一個RTC文件, 然后与代銷商聯系，并給他們此RTC文件.";
          most_recent_for_the_key = "你正在運行的是你的EASYLABEL鑰匙能讓你運行的最新版本{0}.";
          multiuserkey = "多用戶";
          netprintserverkey = "网絡打印服務器";
          nolicense = "無執照";
          platinumdemokey = "白金演示";
          platinumkey = "白金";
          professionalkey = "Professional";
          please_insert_key = "請插入EASYLABEL鑰匙，并按‘重找’按鈕";
          printonlykey = "只打印";
          progress = "進度";
          rescan = "重找";
          resellerkey = "代銷商";
          rtc_created = "{0}在桌面上生成";
          scanningforeasylabelkey = "正在尋找EASYLABEL鑰匙";
          serialNumber = "系列號: {0}";
          silverkey = "銀";
          super_reseller_key = "你的超級或代銷商鑰匙讓你運行任何5以上的EASYLABEL版本。";
          terminalkey = "終端服務器";
          tharosuperkey = "Tharo超級";
          two_keys_detected = "檢測到兩個以上EASYLABEL鑰匙,請僅使用一個EASYLABEL鑰匙，并按‘重找’按鈕.";
          // As in the simplified branch, users has no leading space here.
          users = "({0} 用戶)";
          wasdriverinstalled = "裝驅動程序是否安裝成功?";
          break;
        // Keep this section complete: it catches every name that no case matches. A field it
        // misses would stay null, or keep the last language, for most cultures.
        default: ////English
          addfeatures = "To add features to your existing EASYLABEL install, click the button below to create an RTC file. Contact your EASYLABEL reseller and send them the RTC file.";
          addprinters = "To add printers to your existing EASYLABEL Net Print Server install, click the button below to create an RTC file. Contact your EASYLABEL reseller and send them the RTC file.";
          addusers = "To add users to your existing EASYLABEL Multi-User install, click the button below to create an RTC file. Contact your EASYLABEL reseller and send them the RTC file.";
          blank = "Blank";
          close = "Close";
          congrats = "Congratulations! You are currently running the latest version of EASYLABEL software.";
          create_rtc_file = "Create RTC file";
          download_complete = "Download {0} complete";
          download_complete_ok_to_install = "Download complete {0}, Click OK to install";
          download_driver = "Download driver";
          download_driver_from = "EASYLABEL key driver can be downloaded from {0}";
          download_easylabel_key_driver = "Download EASYLABEL key driver";
          download_latest = "You may click the link below to download the latest version of EASYLABEL {0}.";
          download_progress = "Download progress";
          driver_installation = "Driver installation";
          drivernotinstalled = "EASYLABEL key driver is not installed on this computer. Click the button below to download and install the driver";
          easylabel_key = "EASYLABEL key - {0}";
          easylabel_key_id = "EASYLABEL Key ID";
          easylabelnotinstalled = "EASYLABEL is not installed";
          eligible_free_download = "You are eligible for a free download of EASYLABEL version {0}. Click the link below to download this version.";
          eligible_free_download_latest = "You are eligible for a free download of the latest EASYLABEL version {0}. Click the link below to download the latest version.";
          // Worked example: string.Format(eligible_free_upgrade_latest, a, b) names a as the
          // running version and b as the free upgrade target. Swapping the arguments swaps their
          // roles in the sentence.
          eligible_free_upgrade_latest = "You are currently running EASYLABEL version {0}. You are eligible for a free upgrade to the latest EASYLABEL {1}. Click the link below to download this latest version.";
          eligible_free_upgrade_newer = "You are currently running EASYLABEL version {0}. You are eligible for a free upgrade to EASYLABEL {1}. Click the link below to download this newer version.";
          goldkey = "Gold";
          internet_access = "Please make sure you have internet access and try this application again";
          key_id = "Key ID = {0}";
          keytooold = "Your key is too old to run the newest version of EASYLABEL {0}. To run this latest version requires a paid upgrade. Click the button below to create an RTC file, then contact your EASYLABEL reseller and provide them the RTC file.";
          most_recent_for_the_key = "For your EASYLABEL key, you are running the most recent EASYLABEL version {0}.";
          multiuserkey = "Multi-User";
          netprintserverkey = "Net Print Server";
          nolicense = "No License";
          platinumdemokey = "Platinum Demo";
          platinumkey = "Platinum";
          professionalkey = "Professional";
          please_insert_key = "Please insert the EASYLABEL key and click the Rescan button";
          printonlykey = "Print Only";
          progress = "progress";
          rescan = "Rescan";
          resellerkey = "Reseller";
          // string.Format(rtc_created, name) puts name at the start of the sentence.
          rtc_created = "{0} is created on your desktop";
          scanningforeasylabelkey = "Scanning for EASYLABEL key";
          serialNumber = "Serial Number: {0}";
          silverkey = "Silver";
          super_reseller_key = "Your Super/Reseller key allows you to run any version of EASYLABEL version 5 or higher.";
          terminalkey = "Terminal Server";
          tharosuperkey = "Briverix Super";
          two_keys_detected = "Two or more EASYLABEL keys are detected, please use just one EASYLABEL key and click the Rescan button.";
          // string.Format(users, 3) yields " (3 users)", leading space included.
          users = " ({0} users)";
          wasdriverinstalled = "Was the EASYLABEL key driver successfully installed?";
          // Once this section has run, each field holds English text, whatever it held before the
          // call.
          break;
      }
    }
  }
}
