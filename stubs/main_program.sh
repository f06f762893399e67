#!/bin/sh
# Stand-in for the main program that the updater starts after an update; it is not the real program.
# The build puts it beside the updater under the name that AppHelper starts. It records each start,
# with its arguments, in main_program.log beside it.
echo "started: $*" >> "$(dirname "$0")/main_program.log"
