namespace Gardavex.Driver {
    using System;
    
    
    /// <summary>
    ///   En strongly-typed-resurs som används för uppslag efter lokaliserade strängar osv.
    /// </summary>
    // Den här klassen genererades automatiskt av StronglyTypedResourceBuilder.
    // av klassen via ett verktyg som t.ex. ResGen eller Visual Studio.
    // För att lägga till eller ta bort ett medlem måste du redigera .ResX-filen och sedan köra ResGen
    // igen (med alternativet /str), eller också bygga om ditt VS-projekt.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class texts_de {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal texts_de() {
        }
        
        /// <summary>
        ///   Returnerar den cachade ResourceManager-instans som används av den här klassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Gardavex.Driver.texts_de", typeof(texts_de).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Åsidosätter egenskapen CurrentUICulture för aktuell tråd för alla
        ///   resursuppslagningar som använder den här strongly typed-resursklassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Om.
        /// </summary>
        public static string about {
            get {
                return ResourceManager.GetString("about", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Neu.
        /// </summary>
        public static string add {
            get {
                return ResourceManager.GetString("add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Erweiterte Einstellungen.
        /// </summary>
        public static string advancedSettings {
            get {
                return ResourceManager.GetString("advancedSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Gardavex Driver.
        /// </summary>
        public static string appTitle {
            get {
                return ResourceManager.GetString("appTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Speichern.
        /// </summary>
        public static string btnSave {
            get {
                return ResourceManager.GetString("btnSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Abbrechen.
        /// </summary>
        public static string cancel {
            get {
                return ResourceManager.GetString("cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Ohne Einstellungen drucken.
        /// </summary>
        public static string cleanPrintBtn {
            get {
                return ResourceManager.GetString("cleanPrintBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Zwischenablage.
        /// </summary>
        public static string clipboard {
            get {
                return ResourceManager.GetString("clipboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Kommunikation.
        /// </summary>
        public static string communication {
            get {
                return ResourceManager.GetString("communication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Die Änderungen am Post-Script oder an den wiederholten Aufträgen wurden nicht gespeichert. Die Änderungen gehen verloren, falls Sie nicht auf den &quot;Speichern&quot;-Knopf klicken..
        /// </summary>
        public static string communicationNotSavedAlert {
            get {
                return ResourceManager.GetString("communicationNotSavedAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Die Konfiguration konnte nicht auf dem Port {0} gestartet werden. Möglicherweise existiert derzeit eine andere Konfiguration, die verwendet wird..
        /// </summary>
        public static string configurationEmptyAlert {
            get {
                return ResourceManager.GetString("configurationEmptyAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Konfiguration.
        /// </summary>
        public static string configurationLbl {
            get {
                return ResourceManager.GetString("configurationLbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Sicher, dass Sie diese Organisation löschen möchten?.
        /// </summary>
        public static string confirmOrganisationDelete {
            get {
                return ResourceManager.GetString("confirmOrganisationDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Organisation Löschen.
        /// </summary>
        public static string confirmOrganisationDeleteTitle {
            get {
                return ResourceManager.GetString("confirmOrganisationDeleteTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Fügen Sie den Crypt-Key ein..
        /// </summary>
        public static string cryptkeyFillAlert {
            get {
                return ResourceManager.GetString("cryptkeyFillAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Bearbeiten.
        /// </summary>
        public static string edit {
            get {
                return ResourceManager.GetString("edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Allgemein.
        /// </summary>
        public static string general {
            get {
                return ResourceManager.GetString("general", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Gardavex Hilfe.
        /// </summary>
        public static string help {
            get {
                return ResourceManager.GetString("help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Gardavex-Driver|*.spdf.
        /// </summary>
        public static string installationcode {
            get {
                return ResourceManager.GetString("installationcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Installationscode.
        /// </summary>
        public static string installationCodeLbl {
            get {
                return ResourceManager.GetString("installationCodeLbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Faktura.
        /// </summary>
        public static string invoices {
            get {
                return ResourceManager.GetString("invoices", resourceCulture);
            }
        }

        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Aktuelle Organisation.
        /// </summary>
        public static string multipleOrganisationsBeforePrintTitle {
            get {
                return ResourceManager.GetString("multipleOrganisationsBeforePrintTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Die Konfiguration konnte nicht gestartet werden..
        /// </summary>
        public static string noConfigError {
            get {
                return ResourceManager.GetString("noConfigError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Es ist noch keine Konfiguration erfasst..
        /// </summary>
        public static string noOrganisationsErrorAlert {
            get {
                return ResourceManager.GetString("noOrganisationsErrorAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar noVa-PDF wurde im Programm noch nicht gefunden. Überprüfen Sie, ob noVa-PDF installiert ist.
        ///
        ///noVa-PDF kann unter folgender Adresse heruntergeladen werden: http://www.novapdf.com/download.html
        ///
        ///Wurde noVa-PDF bereits installiert, überprüfen Sie bitte, ob Sie Gardavex Driver eine starte Verbindung an den virtualen Drucker erstellt haben. Die Gardavex Driver - Konfiguration enthält einen separaten Abschnitt, mit dessen Hilfe die Reinstallation der Driver-Verbindung durchgeführt werden kann. Auch die Einstellungen von noVa-PDF sind benutzergebunden..
        /// </summary>
        public static string novaPdfNotFoundError {
            get {
                return ResourceManager.GetString("novaPdfNotFoundError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Organisation.
        /// </summary>
        public static string organisation {
            get {
                return ResourceManager.GetString("organisation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Hinzufügen einer Organisation.
        /// </summary>
        public static string organisationAddTitle {
            get {
                return ResourceManager.GetString("organisationAddTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Die angeforderte Organisation wurde nicht in der Konfiguration gefunden, überprüfen Sie, ob Sie Organisations-Id richtig angegeben haben..
        /// </summary>
        public static string organisationAlertNoMatch {
            get {
                return ResourceManager.GetString("organisationAlertNoMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Die Organisation existiert bereits..
        /// </summary>
        public static string organisationAlreadyExistsAlert {
            get {
                return ResourceManager.GetString("organisationAlreadyExistsAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Wählen Sie die Organisation für den Druckvorgang, um den Wert der MyriadXpress-Variablen OnInvoiceType und der Registrierung zu bestimmen..
        /// </summary>
        public static string organisationChooseAlert {
            get {
                return ResourceManager.GetString("organisationChooseAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Organisation Bearbeiten.
        /// </summary>
        public static string organisationEditTitle {
            get {
                return ResourceManager.GetString("organisationEditTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Fügen Sie die Organisations-Id ein..
        /// </summary>
        public static string organisationFillAlert {
            get {
                return ResourceManager.GetString("organisationFillAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Organisationen.
        /// </summary>
        public static string organisationGroupTitle {
            get {
                return ResourceManager.GetString("organisationGroupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Organisations-Id.
        /// </summary>
        public static string organisationNameLbl {
            get {
                return ResourceManager.GetString("organisationNameLbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Organisationen.
        /// </summary>
        public static string organisations {
            get {
                return ResourceManager.GetString("organisations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Das Gardavex-Programm benutzt zum Drucken einen virtuellen PDF-Druckertreiber. Wählen Sie in der Dropdown-Liste von noVa-PDF die Option &quot;PDF&quot; als Ausgabeformat..
        /// </summary>
        public static string pdfOnlyAlert {
            get {
                return ResourceManager.GetString("pdfOnlyAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Das Port befindet sich außerhalb des Bereichs 1 bis 65535..
        /// </summary>
        public static string portWrongAlert {
            get {
                return ResourceManager.GetString("portWrongAlert", resourceCulture);
            }
        }

        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Übertragung abgebrochen.
        /// </summary>
        public static string printCancelled {
            get {
                return ResourceManager.GetString("printCancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Post-Script wurde gesendet, Das Druckdokument kann gelöscht werden..
        /// </summary>
        public static string printDone {
            get {
                return ResourceManager.GetString("printDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Post-Skript konnte nicht gesendet werden..
        /// </summary>
        public static string printFailed {
            get {
                return ResourceManager.GetString("printFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Das Post-Script wurde übertragen ({0} % gesendet).
        /// </summary>
        public static string printPercentageSent {
            get {
                return ResourceManager.GetString("printPercentageSent", resourceCulture);
            }
        }

        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Das Druck begonnen, {0}%.
        /// </summary>
        public static string printStart {
            get {
                return ResourceManager.GetString("printStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Der Vorgang wird ausgeführt, warten Sie bis die Übertragung beendet ist.
        /// </summary>
        public static string printWait {
            get {
                return ResourceManager.GetString("printWait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Achtung, es kann nur ein Post-Script zur Zeit übertragen werden! Vergewissern Sie sich, dass Post-Script über den Driver zum gewünschten Ziel verschickt wurde, bevor Sie ein weiteres Dokument drucken..
        /// </summary>
        public static string printWarning {
            get {
                return ResourceManager.GetString("printWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Verarbeitet.
        /// </summary>
        public static string processPrint {
            get {
                return ResourceManager.GetString("processPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Produktinformationen.
        /// </summary>
        public static string productInformation {
            get {
                return ResourceManager.GetString("productInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Ohne Einstellungen drucken.
        /// </summary>
        public static string ProductLabel {
            get {
                return ResourceManager.GetString("ProductLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Entfernen.
        /// </summary>
        public static string remove {
            get {
                return ResourceManager.GetString("remove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Wiederhole.
        /// </summary>
        public static string resumePrintBtn {
            get {
                return ResourceManager.GetString("resumePrintBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Speichern.
        /// </summary>
        public static string save {
            get {
                return ResourceManager.GetString("save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Es ist ein Fehler aufgetreten überprüfen Sie die Netzwerk-Einstellungen.
        ///
        ///Das Druckproblem ist ggf. in den Einstellungen des Anybox Driver zu beheben:
        ///Systemsteuerung &gt; Drucker und Faxgeräte &gt; AnyBox &gt; rechte Maustaste &gt; Eigenschaften &gt; Advanced &gt; anybox 3.0 &gt; Einstellungen ..
        /// </summary>
        public static string serverCommunicationErrorAlert {
            get {
                return ResourceManager.GetString("serverCommunicationErrorAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Die Adresse des Servers ist nicht angegeben worden..
        /// </summary>
        public static string serverEmptyAlert {
            get {
                return ResourceManager.GetString("serverEmptyAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Details.
        /// </summary>
        public static string showDetails {
            get {
                return ResourceManager.GetString("showDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Zeige Hinweis, wenn mehrerer Dokumente drucken werden.
        /// </summary>
        public static string showMessageWhenPrintingMultiple {
            get {
                return ResourceManager.GetString("showMessageWhenPrintingMultiple", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Gardavex.
        /// </summary>
        public static string gardavex1 {
            get {
                return ResourceManager.GetString("gardavex1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Post-Skript konnte nicht gesendet werden.\nStellen Sie sicher, dass noVa-PDF richtig installiert ist und dass es einen Port zwischen gardavex und PC wurde festgelegt..
        /// </summary>
        public static string uploadErrorMessage {
            get {
                return ResourceManager.GetString("uploadErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Fel vid överföring.
        /// </summary>
        public static string uploadErrorTitle {
            get {
                return ResourceManager.GetString("uploadErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Der Server kann nicht unter angegebenen Adresse gefunden werden!.
        /// </summary>
        public static string uriWrongAlert {
            get {
                return ResourceManager.GetString("uriWrongAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Ausgabeprogramm.
        /// </summary>
        public static string username {
            get {
                return ResourceManager.GetString("username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Benutzer Login.
        /// </summary>
        public static string usernameFillAlert {
            get {
                return ResourceManager.GetString("usernameFillAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Authorisierung.
        /// </summary>
        public static string userNameLbl {
            get {
                return ResourceManager.GetString("userNameLbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Version.
        /// </summary>
        public static string version {
            get {
                return ResourceManager.GetString("version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokalis. sträng som liknar Warten auf Entscheidung des Matcherprogramms..
        /// </summary>
        public static string waitForOrganisation {
            get {
                return ResourceManager.GetString("waitForOrganisation", resourceCulture);
            }
        }
    }
}
