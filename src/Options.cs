/*
 * Defines the command-line options that the CommandLine library fills in: required input and
 * output paths and an optional document password, with generated usage text.
 */
using CommandLine;
using CommandLine.Text;

namespace DocConvert {
  class Options {
    [Option('i', "infile", Required = true, HelpText = "word or excel file path")]
    public string inFile { get; set; }

    [Option('o', "outFile", Required = true, HelpText = "pdf file path")]
    public string outFile { get; set; }

    [Option('p', "password", Required = false, HelpText = "password for office document")]
    public string password { get; set; }

    [HelpOption]
    public string GetUsage() {
      // Builds usage text from the Option attributes, and the handler adds any parsing error
      // messages to it.
      return HelpText.AutoBuild(this, current => HelpText.DefaultParsingErrorsHandler(this, current));
    }
  }
}
