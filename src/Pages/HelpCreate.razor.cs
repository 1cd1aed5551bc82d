/*
 * Builds, directly in a render tree, an editor page for the shared help-topic list held by
 * Helptopics.instance. A left column lists the topics and has a button that adds one. A right
 * column edits the selected topic's keyword, lexique and definition lines, and lets tables be
 * added to its topic elements. Page state lives in fields: selectedhelptopic decides what the
 * right column shows, rowtoedit picks the one definition line shown as an input, and
 * selectedtopicelement fills the creation zone after Helpview reports a click. A JSON file picked
 * through InputFile replaces the whole list, and the save button serializes the list and hands it
 * to JavaScript as a download.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using musique.Composants;
using musique.helpers;
using musique.Modeles;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace musique.Pages
{
    /// <summary>
    /// Page component at /helpcreate whose whole markup is emitted by BuildRenderTree through
    /// contenu.
    /// </summary>
    [Route("/helpcreate")]
    public class HelpCreate : ComponentBase
    {
        [Inject]
        private IJSRuntime JS { get; set; }

        /// <summary>
        /// Shown in the red label when non-empty; loadhelp also puts its in-progress text here, so
        /// it serves as a status line as well as an error line.
        /// </summary>
        private string error = "";
        /// <summary>
        /// A non-breaking space, used as the content of every new blank table cell created on this
        /// page.
        /// </summary>
        private string blanc = "\u00A0";

        /// <summary>
        /// Topic element last clicked in Helpview; when set, the creation zone shows it in a
        /// Topicelementviewer with a delete action.
        /// </summary>
        private Topicelement selectedtopicelement;

        /// <summary>
        /// Value of the radio group: -1 means a plain table, and any other value is the integer of
        /// a Gamme.gammeintervalles member, which makes addtableau build a mode table for that
        /// scale.
        /// </summary>
        private int gammemode = -1;

        private string inputtxt = "";

        /// <summary>
        /// EditForm requires a model; this one only gives the form something to track, as no input
        /// on the page binds to it.
        /// </summary>
        private Formmodel formmodel = new Formmodel();

        private class Formmodel { public string name { get; set; } }

        /// <summary>
        /// Table that the width, column and row helpers work on; those helpers need it to be
        /// non-null.
        /// </summary>
        Tableau selectedtableau;

        /// <summary>
        /// Text shown under the buttons; clicked clears it and appends any JavaScript error raised
        /// by the download.
        /// </summary>
        private string message = "";

        /// <summary>
        /// Cell whose width colspanplus adjusts; selecttopicelement resets it to null on every
        /// element click.
        /// </summary>
        private cellule selectedcell;

        /// <summary>
        /// Keyword of the last clicked topic, set by selectionner even when no matching topic is
        /// found.
        /// </summary>
        private string selectedtopickeyword = "";

        /// <summary>
        /// Topic shown in the right column; while it is null the detail cell stays empty, and every
        /// handler that reads it assumes a topic was selected first.
        /// </summary>
        private Helptopic selectedhelptopic;

        /// <summary>
        /// Index into the selected topic's Definition list of the line rendered as an input; -1
        /// means no line is being edited.
        /// </summary>
        private int rowtoedit = -1;

        /// <summary>
        /// Wraps everything in an EditForm so the InputText and InputRadioGroup components receive
        /// the cascading EditContext they need; contenu is passed as the child content and ignores
        /// that context.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(0);
            builder.AddAttribute(1, "Model", formmodel);
            builder.AddAttribute(2, "ChildContent", (RenderFragment<EditContext>)(context => contenu));
            builder.CloseComponent();
        }

        private void contenu(RenderTreeBuilder b)
        {
            b.AddMarkupContent(3, "<h3>HelpCreate</h3>\r\n");
            b.OpenElement(4, "button");
            b.AddAttribute(5, "type", "button");
            // Saves by downloading the current list as JSON; see clicked.
            b.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, clicked));
            b.AddContent(6, " enregistrer");
            b.CloseElement();
            b.AddMarkupContent(7, "\r\n<br>\r\n");
            b.OpenComponent<InputFile>(8);
            // Picking a file replaces the entire topic list; see loadhelp.
            b.AddAttribute(9, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, loadhelp));
            b.CloseComponent();
            b.AddMarkupContent(10, "\r\n<br>");
            if (!string.IsNullOrEmpty(error))
            {
                b.OpenElement(11, "label");
                b.AddAttribute(12, "class", "alert-danger");
                b.AddContent(13, error);
                b.CloseElement();
            }
            b.OpenElement(14, "p");
            b.AddContent(15, message);
            b.CloseElement();

            b.OpenElement(17, "table");
            b.OpenElement(18, "tr");

            // liste des entrées
            b.OpenElement(19, "td");
            b.OpenElement(20, "table");
            b.OpenElement(21, "tr");
            b.OpenElement(22, "td");
            b.OpenElement(23, "button");
            b.AddAttribute(23, "type", "button");
            b.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, newhelp));
            b.AddMarkupContent(25, " nouvelle entrée");
            b.CloseElement();
            b.CloseElement();
            b.CloseElement();
            // One row per topic, and the selected topic's keyword cell gets the alert-danger class
            // so the current choice stands out. Each lambda captures its own h, so clicking row n
            // selects topic n.
            foreach (Helptopic h in Helptopics.instance.HelptopicList)
            {
                b.OpenElement(26, "tr");
                string c = "";
                if (h == selectedhelptopic)
                {
                    c = "alert-danger";
                }
                b.OpenElement(27, "td");
                b.AddAttribute(28, "class", c);
                b.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => selectionner(h)));
                b.AddContent(30, h.Keyword);
                b.CloseElement();
                b.OpenElement(32, "td");
                b.AddContent(33, h.Lexique);
                b.CloseElement();
                b.CloseElement();
            }
            b.CloseElement();
            b.CloseElement();

            // détail de l'entrée sélectionnée
            b.OpenElement(35, "td");
            // Everything below needs a selected topic; with none, the right cell stays empty.
            if (selectedhelptopic != null)
            {
                b.OpenElement(36, "table");

                b.OpenElement(37, "tr");
                b.AddMarkupContent(38, "<td>\r\n vue\r\n </td>\r\n");
                b.OpenElement(39, "td");
                // Helpview renders the topic with selection indicators and reports a clicked
                // element through selecttopicelement, which feeds the creation zone below.
                b.OpenComponent<Helpview>(40);
                b.AddAttribute(41, "helptopic", selectedhelptopic);
                b.AddAttribute(42, "avecindicateur", true);
                b.AddAttribute(43, "onselecttopicelement", EventCallback.Factory.Create<Topicelement>(this, selecttopicelement));
                b.CloseComponent();
                b.CloseElement();
                b.CloseElement();

                b.AddMarkupContent(45, "<tr><td><hr></td></tr>\r\n");

                b.OpenElement(46, "tr");
                b.OpenElement(47, "td");
                b.AddMarkupContent(48, "\r\n détail de  ");
                b.AddContent(49, selectedhelptopic.Keyword);
                b.CloseElement();
                b.CloseElement();

                b.OpenElement(51, "tr");
                b.AddMarkupContent(52, "<td><label for=\"keyword\"> mot clé</label></td>\r\n");
                b.OpenElement(53, "td");
                b.OpenComponent<InputText>(54);
                b.AddAttribute(55, "id", "keyword");
                b.AddAttribute(56, "Value", selectedhelptopic.Keyword);
                // Edits write straight into the topic object, so the left list shows the new
                // keyword on the next render.
                b.AddAttribute(57, "ValueChanged", EventCallback.Factory.Create<string>(this, v => selectedhelptopic.Keyword = v));
                b.AddAttribute(58, "ValueExpression", (Expression<Func<string>>)(() => selectedhelptopic.Keyword));
                b.CloseComponent();
                b.CloseElement();
                b.CloseElement();

                b.OpenElement(60, "tr");
                b.AddMarkupContent(61, "<td><label for=\"lexique\">lexique</label></td>\r\n");
                b.OpenElement(62, "td");
                b.OpenComponent<InputText>(63);
                b.AddAttribute(64, "Value", selectedhelptopic.Lexique);
                b.AddAttribute(65, "ValueChanged", EventCallback.Factory.Create<string>(this, v => selectedhelptopic.Lexique = v));
                b.AddAttribute(66, "ValueExpression", (Expression<Func<string>>)(() => selectedhelptopic.Lexique));
                b.CloseComponent();
                b.CloseElement();
                b.CloseElement();

                b.OpenElement(68, "tr");
                b.AddMarkupContent(69, "<td></td>\r\n");
                b.OpenElement(70, "td");
                b.OpenElement(71, "table");
                // Each definition line gets a dropdown of insert, delete and edit actions. It then
                // shows either its text or, for the line at rowtoedit, an input.
                for (int d = 0; d < selectedhelptopic.Definition.Count; d++)
                {
                    b.OpenElement(72, "tr");
                    // The lambdas below must capture this copy: capturing d would give every
                    // button the loop's final value, Definition.Count, and each action would then
                    // use an index past the end.
                    int j = d;
                    b.OpenElement(73, "td");
                    b.OpenElement(74, "div");
                    b.AddAttribute(75, "class", "dropdown");
                    b.AddMarkupContent(76, "<button type=\"button\" class=\"btn btn-secondary dropdown-toggle\" data-bs-toggle=\"dropdown\" aria-expanded=\"false\"></button>\r\n");
                    b.OpenElement(77, "ul");
                    b.AddAttribute(78, "class", "dropdown-menu");

                    b.OpenElement(79, "li");
                    b.OpenElement(80, "button");
                    b.AddAttribute(81, "type", "button");
                    b.AddAttribute(82, "class", "dropdown-item");
                    b.AddAttribute(83, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => addrow(false, j)));
                    b.AddContent(84, " Ajouter une ligne au dessus  ");
                    b.CloseElement();
                    b.CloseElement();

                    b.OpenElement(86, "li");
                    b.OpenElement(87, "button");
                    b.AddAttribute(88, "type", "button");
                    b.AddAttribute(89, "class", "dropdown-item");
                    b.AddAttribute(90, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => addrow(true, j)));
                    b.AddContent(91, " Ajouter une ligne au dessous  ");
                    b.CloseElement();
                    b.CloseElement();

                    b.OpenElement(93, "li");
                    b.OpenElement(94, "button");
                    b.AddAttribute(95, "type", "button");
                    b.AddAttribute(96, "class", "dropdown-item");
                    b.AddAttribute(97, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => deleterow(j)));
                    b.AddContent(98, " Supprimer cette ligne  ");
                    b.CloseElement();
                    b.CloseElement();

                    b.OpenElement(100, "li");
                    b.OpenElement(101, "button");
                    b.AddAttribute(102, "type", "button");
                    b.AddAttribute(103, "class", "dropdown-item");
                    b.AddAttribute(104, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => editrow(j)));
                    b.AddContent(105, " Editer cette ligne  ");
                    b.CloseElement();
                    b.CloseElement();

                    b.CloseElement();
                    b.CloseElement();
                    b.CloseElement();

                    // Only one line is editable at a time. Its input is bound through inputbind,
                    // whose setter ends editing after the first committed change.
                    if (d == rowtoedit)
                    {
                        b.OpenElement(106, "td");
                        b.AddMarkupContent(107, "\r\n/// ");
                        b.OpenComponent<InputText>(108);
                        b.AddAttribute(109, "placeholder", "***");
                        b.AddAttribute(110, "Value", inputbind);
                        b.AddAttribute(111, "ValueChanged", EventCallback.Factory.Create<string>(this, v => inputbind = v));
                        b.AddAttribute(112, "ValueExpression", (Expression<Func<string>>)(() => inputbind));
                        b.CloseComponent();
                        b.CloseElement();
                    }
                    else
                    {
                        b.OpenElement(113, "td");
                        b.AddContent(114, selectedhelptopic.Definition[d]);
                        b.CloseElement();
                    }
                    b.CloseElement();
                }
                b.CloseElement();
                b.CloseElement();
                b.CloseElement();

                b.OpenElement(115, "table");
                // The creation zone appears only after an element was picked in Helpview; deleting
                // that element clears selectedtopicelement and hides the zone again.
                if (selectedtopicelement != null)
                {
                    b.AddMarkupContent(116, "<tr><td>\r\n zone de création\r\n </td></tr>\r\n");
                    b.OpenElement(117, "tr");
                    b.OpenElement(118, "td");
                    b.AddMarkupContent(119, "\r\n sélection\r\n");
                    b.OpenElement(120, "div");
                    b.AddAttribute(121, "class", "dropdown");
                    b.AddMarkupContent(122, "<button type=\"button\" class=\"btn btn-secondary dropdown-toggle\" data-bs-toggle=\"dropdown\" aria-expanded=\"false\"></button>\r\n");
                    b.OpenElement(123, "ul");
                    b.AddAttribute(124, "class", "dropdown-menu");
                    b.OpenElement(125, "li");
                    b.OpenElement(126, "button");
                    b.AddAttribute(127, "type", "button");
                    b.AddAttribute(128, "class", "dropdown-item");
                    b.AddAttribute(129, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, supprimercetopicelement));
                    b.AddContent(130, " Supprimer ");
                    b.CloseElement();
                    b.CloseElement();
                    b.CloseElement();
                    b.CloseElement();
                    b.CloseElement();
                    b.OpenElement(132, "td");
                    b.OpenComponent<Topicelementviewer>(133);
                    b.AddAttribute(134, "topicelement", selectedtopicelement);
                    // The viewer receives the whole element list as well as the chosen element,
                    // and runs in creation mode.
                    b.AddAttribute(135, "topicelements", selectedhelptopic.topicelements);
                    b.AddAttribute(136, "modecreation", true);
                    b.CloseComponent();
                    b.CloseElement();
                    b.CloseElement();
                }
                b.CloseElement();

                // The radio choice sets gammemode, which decides what kind of table the button
                // below adds.
                b.OpenComponent<InputRadioGroup<int>>(137);
                b.AddAttribute(138, "Value", gammemode);
                b.AddAttribute(139, "ValueChanged", EventCallback.Factory.Create<int>(this, v => gammemode = v));
                b.AddAttribute(140, "ValueExpression", (Expression<Func<int>>)(() => gammemode));
                b.AddAttribute(141, "ChildContent", (RenderFragment)choixgammes);
                b.CloseComponent();

                b.OpenElement(154, "button");
                b.AddAttribute(154, "type", "button");
                b.AddAttribute(155, "c");
                // Appends a new table element to the selected topic; see addtableau.
                b.AddAttribute(156, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => addtableau()));
                b.AddContent(157, "Ajouter tableau");
                b.CloseElement();

                b.CloseElement();
            }
            b.CloseElement();

            b.CloseElement();
            b.CloseElement();
        }

        /// <summary>
        /// Renders the radios of the group. A first, unlabelled radio stands for -1, a plain table.
        /// Then comes one radio per Gamme.gammeintervalles value, labelled by gammeintervallesname
        /// and carrying the enum's integer value.
        /// </summary>
        private void choixgammes(RenderTreeBuilder b)
        {
            b.OpenElement(142, "table");
            b.OpenElement(143, "tr");
            b.OpenElement(144, "td");
            b.OpenComponent<InputRadio<int>>(145);
            b.AddAttribute(146, "Value", -1);
            b.CloseComponent();
            b.CloseElement();
            b.CloseElement();
            foreach (Gamme.gammeintervalles gi in Enum.GetValues(typeof(Gamme.gammeintervalles)))
            {
                int valeur = (int)gi;
                b.OpenElement(147, "tr");
                b.OpenElement(148, "td");
                b.OpenComponent<InputRadio<int>>(149);
                b.AddAttribute(150, "Value", valeur);
                b.CloseComponent();
                b.AddContent(151, " ");
                b.AddContent(152, gi.gammeintervallesname());
                b.CloseElement();
                b.CloseElement();
            }
            b.CloseElement();
        }

        /// <summary>
        /// Returns alert-danger for the element equal to selectedtopicelement and an empty class
        /// for any other, the same highlighting rule the topic list uses.
        /// </summary>
        private string classte(Topicelement t) {
            if (t == this.selectedtopicelement)
            {
                return "alert-danger";
            }
            return "";
        }

        /// <summary>
        /// This removes the element from the topic and drops the selection, so the creation zone
        /// no longer shows it.
        /// </summary>
        private void supprimercetopicelement()
        {
            this.selectedhelptopic.topicelements.Remove(selectedtopicelement);
            selectedtopicelement = null;
        }

        /// <summary>
        /// Toggles isselected on the clicked element and clears the flag on every other element of
        /// the topic. selectedtopicelement is then set to t whichever way the toggle went, and
        /// selectedcell is reset.
        /// </summary>
        private void selecttopicelement( Topicelement t)
        {
            foreach (Topicelement tt in selectedhelptopic.topicelements)
            {
                if (tt == t)
                {
                    t.isselected = !t.isselected;
                }
                else
                {
                    if (tt.isselected)
                    {
                        tt.isselected=false;
                    }
                }
            }

            selectedtopicelement = t;
            selectedcell = null; 

        }

        /// <summary>
        /// Declared async void so it can serve as the InputFile handler. Blazor re-renders once the
        /// synchronous part returns, so the status changes made after the await call
        /// StateHasChanged themselves.
        /// </summary>
        private async void loadhelp(InputFileChangeEventArgs e)
        {
             
            MemoryStream ms = new MemoryStream();
            // Shown in the error label as a progress note until the load ends.
            error = "lecture en cours"; this.StateHasChanged();
            ms.Position = 0;
            Helptopic[] hlist = null;
            bool ok = true;
         
            try {
                // Files larger than 512000 bytes make OpenReadStream throw, so they are refused
                // like a corrupt file.
                using (Stream fichier = e.File.OpenReadStream(512000))
                    await fichier.CopyToAsync(ms);
                // The copy leaves the position at the end, so it is rewound here for the
                // deserializer to read from the first byte.
                ms.Position = 0;
                hlist = Json.createfromjsonstream<Helptopic[]>(ms);

            }
            catch  (Exception) {
                ok = false;
                error="fichier d'aide corrompu";
                this.StateHasChanged();
            }

            if (ok)
            {
                // On success, the loaded array becomes the new shared list that the left column
                // renders.
                Helptopics.SetInstance(hlist.ToList());
                error = "";
                this.StateHasChanged();
            }

        }

        /// <summary>
        /// Appends one new table element to the selected topic, creating its topicelements list on
        /// first use.
        /// </summary>
        void addtableau() {

            if (selectedhelptopic.topicelements == null)
            {
                selectedhelptopic.topicelements = new List<Topicelement>();
            }


            // With gammemode -1, the result is a Topictableau holding one row of one blank cell.
            // With a scale value, the result is a Topictableaumode built for that scale;
            // setexemple fills it from the tonic that gammeintervallestonalitedansgammededomajeur
            // returns.
            if (this.gammemode == -1)
            {
                Topictableau tt = new Topictableau();
                Tableau t = new Tableau();
                tt.tableau = t;
                t.AddTabRow().AddCell().content = blanc;
                selectedhelptopic.topicelements.Add(tt);
            }
            else {
                Topictableaumode tt = new Topictableaumode();
                TableauMode t= new TableauMode(this.gammemode);
                tt.tableaumode = t;
                var tonique= ((Gamme.gammeintervalles)gammemode).gammeintervallestonalitedansgammededomajeur();
                t.setexemple(tonique);
                 
                selectedhelptopic.topicelements.Add(tt);
            }

        }

        /// <summary>
        /// Setting a non-zero width widens or narrows selectedcell by the difference, through
        /// colspanplus; setting 0 is ignored. Example: largeur 1 set to 3 gives colspanplus(2).
        /// </summary>
        private int selectedcelllargeur
        {
            get
            {
                return selectedcell.largeur;
            }
            set
            {
                if (value != 0)
                {
                    int plus = value - selectedcell.largeur;
                    colspanplus(plus);
                }

            }
        }

        /// <summary>
        /// Keeps rows in step when a cell's width changes by n. Widening by 2 appends two "*" cells
        /// to every other row. Narrowing by 2 (n = -2, loop k = -2, -1) appends two to the cell's
        /// own row instead. Finally the cell's largeur moves by n, e.g. 3 to 1.
        /// </summary>
        private void colspanplus(int n)
        {
            foreach (TabRow r in selectedtableau.rowlist)
            {
                if (r.cellsinrow.Contains(selectedcell))
                {
                    if (n < 0)
                    {
                        for (int k = n; k < 0; k++)
                        {
                            r.AddCell().content = "*";
                        }
                    }
                }
                else
                {
                    if (n > 0)
                    {
                        for (int k = 1; k <= n; k++)
                        {
                            r.AddCell().content = "*";
                        }
                    }
                }

            }
            selectedcell.largeur = selectedcell.largeur + n;

        }

        /// <summary>
        /// Adds one blank cell at the end of every row of selectedtableau.
        /// </summary>
        private void ajoutercolonne() {
            foreach(TabRow r in selectedtableau.rowlist)
            {
                r.AddCell().content = blanc;
            }
        
        }

        private void ajouterligne() {

            // Read before the new row is added, so the new row gets as many blank cells as the
            // widest existing row, e.g. 3 when the widest has 3.
            int maxcount = selectedtableau.maxcolcount;
            TabRow tr = selectedtableau.AddTabRow();

            for (int i = 1; i <= maxcount; i++)
            {
                tr.AddCell().content = blanc;
            }
        
        }

        /// <summary>
        /// Binds the edit input to Definition[rowtoedit]. The index is valid because the input is
        /// rendered only for that line. Writing stores the text and sets rowtoedit back to -1,
        /// which closes the input.
        /// </summary>
        private string inputbind {
            get {
                return this.selectedhelptopic.Definition[this.rowtoedit];
            }
            set {
                this.selectedhelptopic.Definition[this.rowtoedit] = value;
                rowtoedit = -1;
            }
              }



        /// <summary>
        /// Selection is by the clicked topic itself, so topics that share a keyword can each be
        /// chosen. If the topic is no longer in the list, the previous selection is kept.
        /// </summary>
        private void selectionner(Helptopic h)
        {
            selectedtopickeyword=h.Keyword;
            foreach (Helptopic t in Helptopics.instance.liste)
            {
                if (t == h)
                {
                    selectedhelptopic = t;
                    return;
                }
            }


        }

        /// <summary>
        /// Marks line i as the one to render as an input; only one line can be open, so opening
        /// another closes the current input without storing anything.
        /// </summary>
        private void editrow(int i)
        {
            this.rowtoedit = i;
        }

        /// <summary>
        /// Removes line i only while more than one line exists, so a topic keeps at least one
        /// definition line; with a single line this does nothing.
        /// </summary>
        private void deleterow(int i)
        {
            if (selectedhelptopic.Definition.Count > 1)
            {
                this.selectedhelptopic.Definition.RemoveAt(i);
            }
        }

        private void addrow(bool audessous ,int i)
        {
            if (audessous)
            {
                if (i >= selectedhelptopic.Definition.Count - 1)
                {
                    selectedhelptopic.Definition.Add("");
                    return;
                }
                selectedhelptopic.Definition.Insert(i + 1, "");
            }
            else
            {
                selectedhelptopic.Definition.Insert(i , "");
            }
        }

        /// <summary>
        /// Asks the popup's source to refresh itself; the cast throws InvalidCastException when
        /// Source is not a HelpWord.
        /// </summary>
        private void popupclosehandler(Popup p)
        {
            ((HelpWord)(p.Source)).statehaschanged();
        }

        /// <summary>
        /// Downloads the current topic list as jsonmusiquehelp.json. Only JSException is caught,
        /// and its text is appended to message. StateHasChanged is needed because this async void
        /// handler finishes after Blazor's automatic render.
        /// </summary>
        private async void clicked()
        {
            message = "";
            try { 
            await downloadObject(Helptopics.instance.HelptopicList,"jsonmusiquehelp.json");
            }
            catch (JSException e)
            {
                this.message += e.Message;
            }
            this.StateHasChanged();

        }


       /// <summary>
       /// Serializes any object to indented JSON, encodes it as UTF-8, and streams it with the file
       /// name to the browser-side function downloadFileFromStream.
       /// </summary>
       private async Task downloadObject(object objectToSave, string fileName)

       {
         
          var options = new JsonSerializerOptions {WriteIndented = true };
           string jsonString;
               jsonString = JsonSerializer.Serialize(objectToSave,options);
            
             
            // GetBytes returns only the encoded text; the preamble that the true flag enables is
            // not prepended.
            var bytearray = new UTF8Encoding(true).GetBytes(jsonString);

            var dotnetStream = new MemoryStream(bytearray);
            dotnetStream.Position = 0;
            // With leaveOpen false, disposing the reference at the end of the using block also
            // disposes the memory stream.
            using (var streamRef = new DotNetStreamReference(stream:dotnetStream,leaveOpen:false))
            {
                    await JS.InvokeVoidAsync("downloadFileFromStream",fileName, streamRef);
            

            }
               

        }

        /// <summary>
        /// Adds a topic with keyword "nouveau" and one definition line to the shared list; it
        /// appears in the left column on the next render but is not selected.
        /// </summary>
        private void newhelp()
        {
            Helptopic h= new Helptopic();
            Helptopics.instance.liste.Add(h);
            h.Keyword="nouveau";
            List<string> definition= new List<string>();
            definition.Add("définition");
            h.addefinition(definition);
        }


        /// <summary>
        /// Nothing is loaded at start; the page shows whatever list Helptopics.instance already
        /// holds.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {


        }
    }

}
